/*
 * Builds its compiled XAML layout, then binds it to a view model that receives this page and
 * services from Dependencies.
 */
using LORVINOR.Core;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrialToMembershipPlusUpgradePage : BaseSubscriptionPage
    {
        public TrialToMembershipPlusUpgradePage()
        {
            InitializeComponent();

            // The upgrade handler is resolved by interface type.
            BindingContext = new TrialToMembershipPlusUpgradeViewModel(this, Dependencies.GALDALINServices, Dependencies.UserManager, Dependencies.Get<IMembershipUpgradeHandler>());
        }
    }
}
