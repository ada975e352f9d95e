/*
 * Builds a compiled-XAML page and binds it to a view model that receives the page itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommandDebouncerTestPage : ContentPageBase
    {
        public CommandDebouncerTestPage()
        {
            // Assigned before InitializeComponent, so bindings declared in the XAML already have
            // this context when they are created.
            BindingContext = new CommandDebouncerTestViewModel(this);

            InitializeComponent();
        }
    }
}
