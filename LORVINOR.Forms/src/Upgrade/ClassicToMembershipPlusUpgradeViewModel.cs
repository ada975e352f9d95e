/*
 * Declares a view model with no members of its own; all behavior comes from
 * BaseMembershipUpgradeViewModel.
 */
using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.Forms.Upgrade
{
    public class ClassicToMembershipPlusUpgradeViewModel : BaseMembershipUpgradeViewModel
    {
        /// <summary>
        /// Passes all four arguments to the base constructor unchanged and in the same order.
        /// </summary>
        public ClassicToMembershipPlusUpgradeViewModel(ContentPageBase pageBase, IPFX galdalin, IUserManager userManager, IMembershipUpgradeHandler membershipUpgradeHandler) : base(pageBase, galdalin, userManager, membershipUpgradeHandler)
        {

        }
    }
}
