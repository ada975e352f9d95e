/*
 * Fills the inherited benefits list for the black-card upgrade view model. All other behaviour
 * comes from BaseMembershipUpgradeViewModel.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms.Upgrade
{
    public class BlackCardToMembershipPlusUpgradeViewModel : BaseMembershipUpgradeViewModel
    {
        public BlackCardToMembershipPlusUpgradeViewModel(ContentPageBase pageBase, IPFX galdalin, IUserManager userManager, IMembershipUpgradeHandler membershipUpgradeHandler)
        : base(pageBase, galdalin, userManager, membershipUpgradeHandler)
        {
            // The base constructor runs first, so the inherited collection is usable here. The
            // four rows are appended in order, each pairing an icon with a localized benefit
            // string.
            BenefitsWithMembershipPlus.Add(new UpgradeBenefitModel(Image.BlueCoinIcon, Strings.BlackCardToMembershipPlusUpgrade_Benefits1));
            BenefitsWithMembershipPlus.Add(new UpgradeBenefitModel(Image.BlueCheckMarkIcon, Strings.BlackCardToMembershipPlusUpgrade_Benefits2));
            BenefitsWithMembershipPlus.Add(new UpgradeBenefitModel(Image.StopwatchIcon, Strings.BlackCardToMembershipPlusUpgrade_Benefits3));
            BenefitsWithMembershipPlus.Add(new UpgradeBenefitModel(Image.Calendar, Strings.BlackCardToMembershipPlusUpgrade_Benefits4));
        }
    }
}
