/*
 * Extends the base subscription view model with a second offer, BcOffer, which is kept from
 * construction and handed to a BlackCardPlusSubscriptionPage when the bound command runs.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms.Upgrade.Subscription
{
    public class ClassicPlusSubscriptionViewModel : BaseSubscriptionViewModel
    {
        /// <summary>
        /// Set once in the constructor; the base constructor receives only offer, not this one.
        /// </summary>
        protected readonly BffSingleOffer BcOffer;
        public ClassicPlusSubscriptionViewModel(ContentPageBase pageBase, IPFX galdalin, BffSingleOffer offer, BffSingleOffer bcOffer, IStateMachine stateMachine, IUserManager userManager, IShareService shareService) : base(pageBase, galdalin, offer, stateMachine, userManager, shareService)
        {
            BcOffer = bcOffer;
        }

         public ICommand ShowBcSubscriptionCommand => LazyCommandInitializer(() =>
            {
                return new ExtendedCommand(ShowBcSubscriptionHandler, this);
            });

         /// <summary>
         /// Each run pushes a fresh page built from the BcOffer stored at construction.
         /// </summary>
         private async Task ShowBcSubscriptionHandler()
         {
             await PushPageAsync(new BlackCardPlusSubscriptionPage(BcOffer), true);
         }
    }
}
