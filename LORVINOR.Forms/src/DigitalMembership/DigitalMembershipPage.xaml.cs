/*
 * Code-behind that builds the page from its compiled XAML and binds it to a new view model
 * supplied with shared services.
 */
using LORVINOR.Core;
using LORVINOR.Forms.XAML_Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.DigitalMembership
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DigitalMembershipPage : ContentPageBase
    {
        public DigitalMembershipPage()
        {
            InitializeComponent();
            // Each page instance creates its own view model, passing the page itself along with
            // three services taken from Dependencies.
            BindingContext = new DigitalMembershipViewModel(this, Dependencies.GALDALINServices, Dependencies.Get<IDeviceService>(), Dependencies.UserManager);
            NavigationBarBGColor = Color.Transparent;
        }
    }
}
