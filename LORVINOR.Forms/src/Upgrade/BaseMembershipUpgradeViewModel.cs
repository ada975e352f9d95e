/*
 * Base view model for the membership upgrade screens. Each of the three Show commands raises
 * IsBusy, asks the user manager whether the user can upgrade, and passes that result to the
 * upgrade handler along with a callback that pushes a subscription page built from the offers it
 * receives. The command that runs decides which page is pushed and which offers, matched by
 * DigitalExperience, it gets. IsBusy is reset in a finally block whatever the outcome, and Skip
 * just closes the modal page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.Upgrade.Subscription;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xamarin.Forms;

namespace LORVINOR.Forms.Upgrade
{
    public class BaseMembershipUpgradeViewModel : ViewModelBase
    {
        protected readonly IPFX Galdalin;
        protected readonly IUserManager UserManager;
        
        private readonly IMembershipUpgradeHandler _membershipUpgradeHandler;

        private bool _isBusy;

        public BaseMembershipUpgradeViewModel(ContentPageBase pageBase, IPFX galdalin, IUserManager userManager, IMembershipUpgradeHandler membershipUpgradeHandler) : base(pageBase)
        {
            Galdalin = galdalin;
            UserManager = userManager;
            _membershipUpgradeHandler = membershipUpgradeHandler;

            Title = Strings.SubscriptionText;
        }
        
        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        /// <summary>
        /// Starts empty and nothing here fills it. The property has no setter, so derived models
        /// add items to this same instance and bound views see the changes.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<UpgradeBenefitModel> BenefitsWithMembershipPlus { get; } = new System.Collections.ObjectModel.ObservableCollection<UpgradeBenefitModel>();

        /// <summary>
        /// The SVG resources of the benefits' icons.
        /// </summary>
        protected static class Image
        {
            public const string BlueCoinIcon = "resource://LORVINOR.Forms.Resources.SvgImages.blue_coin.svg";
            public const string BlueCheckMarkIcon = "resource://LORVINOR.Forms.Resources.SvgImages.blue_check_mark.svg";
            public const string StopwatchIcon = "resource://LORVINOR.Forms.Resources.SvgImages.stopwatch.svg";
            public const string Calendar = "resource://LORVINOR.Forms.Resources.SvgImages.calendar.svg";
        }
        
        /// <summary>
        /// Each command wraps one private handler below and is built by a factory passed to
        /// LazyCommandInitializer, not in the constructor.
        /// </summary>
        public ICommand ShowClassicSubscriptionCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowClassicSubscriptionHandler));
        public ICommand ShowBcSubscriptionCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowBcSubscriptionHandler));
        public ICommand ShowTrialToClassicSubscriptionCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowTrialToClassicSubscriptionHandler));
        /// <summary>
        /// Skip closes the modal page without an eligibility check and without touching IsBusy.
        /// </summary>
        public ICommand SkipCommand => LazyCommandInitializer(() => new ExtendedCommand(async () => await PopPageModalAsync()));
        
        private async Task ShowClassicSubscriptionHandler()
        {
            IsBusy = true;
            try
            {
            // The handler decides from this value's Result. The callback passed next runs only if
            // the handler invokes it.
            var eligibity = await UserManager.CanUserUpgrade();

            // FirstOrDefault yields null when no offer has the wanted DigitalExperience, so the
            // page can get null for either argument. Here the first is the ClassicUpgrade offer
            // and the second is the Black_Card offer.
            await _membershipUpgradeHandler.HandleUpgradeEligibilityAsync(Page.Navigation, eligibity.Result, async offers =>
                await PushPageAsync(
                    new ClassicPlusSubscriptionPage(
                        offers.FirstOrDefault(offer => offer.Details.DigitalExperience == DigitalExperience.ClassicUpgrade),
                        offers.FirstOrDefault(offer => offer.Details.DigitalExperience == DigitalExperience.Black_Card))
                      ));
                      
           
            }
            finally
            {
            // Cleared once the handler's task completes or fails, so the busy indicator covers the whole
            // check.
            IsBusy = false;
            }
        }

        /// <summary>
        /// Same flow as the classic handler, but it passes the TrialClassic offer first and pushes
        /// ClassicSubscriptionPage.
        /// </summary>
        private async Task ShowTrialToClassicSubscriptionHandler()
        {
            IsBusy = true;
            try
            {
            var eligibity = await UserManager.CanUserUpgrade();

            await _membershipUpgradeHandler.HandleUpgradeEligibilityAsync(Page.Navigation, eligibity.Result, async offers =>
                await PushPageAsync(
                    new ClassicSubscriptionPage(
                        offers.FirstOrDefault(offer => offer.Details.DigitalExperience == DigitalExperience.TrialClassic),
                        offers.FirstOrDefault(offer => offer.Details.DigitalExperience == DigitalExperience.Black_Card))
                ));
            
            }
            finally
            {
            IsBusy = false;
            }
        }

        /// <summary>
        /// Black card variant: only the Black_Card offer is looked up and passed on. It is null if
        /// the handler supplies none.
        /// </summary>
        private async Task ShowBcSubscriptionHandler()
        {
            IsBusy = true;
            try
            {
            var eligibity = await UserManager.CanUserUpgrade();

            await _membershipUpgradeHandler.HandleUpgradeEligibilityAsync(Page.Navigation, eligibity.Result, async (offers) =>
                await PushPageAsync(new BlackCardPlusSubscriptionPage(offers.FirstOrDefault(offer => offer.Details.DigitalExperience == DigitalExperience.Black_Card))));
                      
           
            }
            finally
            {
            IsBusy = false;
            }
        }
    }
}
