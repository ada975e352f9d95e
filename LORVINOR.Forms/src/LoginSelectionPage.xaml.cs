/*
 * Login choice page whose XAML binds to a view model built from the page and shared services.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginSelectionPage : ContentPageBase
    {
        public LoginSelectionPage()
        {
            // Assigned before InitializeComponent, so XAML bindings already have their context
            // when they are created.
            BindingContext = new LoginSelectionViewModel(
                this,
                Core.Dependencies.GALDALINServices,
                Core.Dependencies.UserManager,
                Core.Dependencies.FeatureAvailability);

            InitializeComponent();
        }
    }
}
