/*
 * Builds the black-card upgrade page. After loading its XAML it binds a new view model wired with
 * the shared services, user manager and upgrade handler taken from Dependencies.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Core;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlackCardToMembershipPlusUpgradePage : BaseMembershipUpgradePage
    {
        public BlackCardToMembershipPlusUpgradePage()
        {
            InitializeComponent();
            BindingContext = new BlackCardToMembershipPlusUpgradeViewModel(this, Dependencies.GALDALINServices, Dependencies.UserManager, Dependencies.Get<IMembershipUpgradeHandler>());
        }
    }
}
