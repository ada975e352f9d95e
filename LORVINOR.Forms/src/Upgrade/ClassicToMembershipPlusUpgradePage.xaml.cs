/*
 * Builds the page from its compiled XAML, then binds it to a view model given the page itself,
 * shared services and an upgrade handler taken from the dependency container.
 */
using LORVINOR.Core;
using LORVINOR.DTO;
using LORVINOR.Utilities;
using LORVINOR.Forms.XAML_Extensions;
using Plugin.PushNotification;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassicToMembershipPlusUpgradePage : BaseMembershipUpgradePage
    {
        public ClassicToMembershipPlusUpgradePage()
        {
            InitializeComponent();

            // The view model receives this page as its first argument, and the upgrade handler is
            // looked up by interface each time a page is created.
            BindingContext = new ClassicToMembershipPlusUpgradeViewModel(
                this,
                Dependencies.GALDALINServices,
                Dependencies.UserManager,
                Dependencies.Get<IMembershipUpgradeHandler>()
            );
        }
    }
}
