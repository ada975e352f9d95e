/*
 * Supplies the classic-member upgrade view model, which differs from its base only by the four
 * benefit rows added in its constructor.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms.Upgrade
{
    public class ClassicToMembershipPlusUpgradeViewModel : BaseMembershipUpgradeViewModel
    {
        public ClassicToMembershipPlusUpgradeViewModel(ContentPageBase pageBase, IPFX galdalin, IUserManager userManager, IMembershipUpgradeHandler membershipUpgradeHandler)
        : base(pageBase, galdalin, userManager, membershipUpgradeHandler)
        {
            // The rows use the BlackCardToMembershipPlusUpgrade_Benefits resource strings, with
            // the same icons in the same order as BlackCardToMembershipPlusUpgradeViewModel.
            BenefitsWithMembershipPlus.Add(new UpgradeBenefitModel(Image.BlueCoinIcon, Strings.BlackCardToMembershipPlusUpgrade_Benefits1));
            BenefitsWithMembershipPlus.Add(new UpgradeBenefitModel(Image.BlueCheckMarkIcon, Strings.BlackCardToMembershipPlusUpgrade_Benefits2));
            BenefitsWithMembershipPlus.Add(new UpgradeBenefitModel(Image.StopwatchIcon, Strings.BlackCardToMembershipPlusUpgrade_Benefits3));
            BenefitsWithMembershipPlus.Add(new UpgradeBenefitModel(Image.Calendar, Strings.BlackCardToMembershipPlusUpgrade_Benefits4));
        }
    }
}
