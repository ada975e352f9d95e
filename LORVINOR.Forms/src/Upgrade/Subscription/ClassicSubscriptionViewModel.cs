/*
 * Extends the base subscription view model with a second offer, stored at construction, and
 * exposes a command whose handler pushes a BlackCardPlusSubscriptionPage built from that offer.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms.Upgrade.Subscription
{
    public class ClassicSubscriptionViewModel : BaseSubscriptionViewModel
    {
        /// <summary>
        /// Passed only to the page the command opens; the first offer goes to the base class.
        /// </summary>
        protected readonly BffSingleOffer BcOffer;

        public ClassicSubscriptionViewModel(ContentPageBase pageBase, IPFX galdalin, BffSingleOffer offer, BffSingleOffer bcOffer, IStateMachine stateMachine, IUserManager userManager, IShareService shareService) : base(pageBase, galdalin, offer, stateMachine, userManager, shareService)
        {
            BcOffer = bcOffer;
        }

        /// <summary>
        /// Built through LazyCommandInitializer, whose key matches the name given to the
        /// ExtendedCommand.
        /// </summary>
        public ICommand ShowBcSubscriptionCommand
        {
            get
            {
                return
                    LazyCommandInitializer(
                        () => new ExtendedCommand(ShowBcSubscriptionHandler, this, true, true, true, null, "ShowBcSubscriptionCommand"),
                        "ShowBcSubscriptionCommand");
            }
        }

        private async Task ShowBcSubscriptionHandler()
        {
            await PushPageAsync(new BlackCardPlusSubscriptionPage(BcOffer), true);
        }
    }
}
