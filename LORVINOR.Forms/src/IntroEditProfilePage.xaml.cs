/*
 * Builds a compiled-XAML page and binds it to a new view model that receives this page as its
 * constructor argument.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroEditProfilePage : ContentPageBase
    {
        public IntroEditProfilePage()
        {
            InitializeComponent();
            // Each page instance gets its own view model.
            BindingContext = new IntroEditProfileViewModel(this);
        }
    }
}
