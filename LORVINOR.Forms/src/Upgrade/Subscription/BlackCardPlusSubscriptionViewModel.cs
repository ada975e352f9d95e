/*
 * A subscription view model with no members of its own. It passes every dependency, with the offer
 * given as bcPlusOffer, to BaseSubscriptionViewModel, which supplies all of its fee text and
 * commands.
 */
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms.Upgrade.Subscription
{
    public class BlackCardPlusSubscriptionViewModel : BaseSubscriptionViewModel
    {
        public BlackCardPlusSubscriptionViewModel(ContentPageBase pageBase, IPFX galdalin, 
            BffSingleOffer bcPlusOffer, IStateMachine stateMachine, IUserManager userManager, IShareService shareService) : base(pageBase, galdalin, bcPlusOffer, stateMachine, userManager, shareService)
        {
        }
    }
}
