/*
 * Code-behind that loads this page's compiled XAML layout, then attaches a view model built from
 * the page itself and shared services.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlackCardToMembershipPlusUpgradePage : BaseMembershipUpgradePage
    {
        public BlackCardToMembershipPlusUpgradePage()
        {
            InitializeComponent();


            // Assigned after InitializeComponent so the elements created from the XAML already
            // exist and inherit this binding context.
            BindingContext = new BlackCardToMembershipPlusUpgradeViewModel(this,
                Dependencies.GALDALINServices,
                Dependencies.UserManager,
                Dependencies.Get<IMembershipUpgradeHandler>());
        }
    }
}
