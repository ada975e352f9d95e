/*
 * Adds no behaviour of its own: the page, services, user manager and upgrade handler all pass
 * straight to the base view model.
 */
using LORVINOR.Core;

namespace LORVINOR.Forms.Upgrade
{
    public class BlackCardToMembershipPlusUpgradeViewModel : BaseMembershipUpgradeViewModel
    {
        public BlackCardToMembershipPlusUpgradeViewModel(ContentPageBase pageBase, IPFX galdalin, IUserManager userManager,
            IMembershipUpgradeHandler membershipUpgradeHandler) : base(pageBase, galdalin, userManager, membershipUpgradeHandler)
        {
            
        }
    }
}
