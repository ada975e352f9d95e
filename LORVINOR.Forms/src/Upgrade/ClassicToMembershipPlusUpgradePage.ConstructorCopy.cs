/*
 * Builds the classic-member upgrade page. After loading its XAML it binds a new view model wired
 * with the shared services, user manager and upgrade handler from Dependencies.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Core;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassicToMembershipPlusUpgradePage : BaseMembershipUpgradePage
    {
        public ClassicToMembershipPlusUpgradePage()
        {
            InitializeComponent();
            BindingContext = new ClassicToMembershipPlusUpgradeViewModel(this, Dependencies.GALDALINServices, Dependencies.UserManager, Dependencies.Get<IMembershipUpgradeHandler>());
        }
    }
}
