/*
 * Code-behind that binds a new congratulations view model, given the app event service, before
 * loading the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CongratsPage : ContentPageBase
    {
        public CongratsPage()
        {
            BindingContext = new CongratsViewModel(this, LORVINOR.Core.Dependencies.AppEvents);
            InitializeComponent();
        }
    }
}
