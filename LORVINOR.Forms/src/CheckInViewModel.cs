/*
 * Backs the check-in screen. It shows the member's key tag, a greeting or upgrade status sentence,
 * card colours, an amenity list and an optional upgrade prompt. Membership state is read from the
 * user manager in the constructor and again in ReloadData, which the appearing command runs.
 * ReloadData first clears upgrade eligibility, then fills it in from a background eligibility
 * request. Setters of the status flags rebuild the three sentence spans, so those spans always
 * follow the latest flag values. If the user's upgrade has just succeeded and the host page is a
 * CheckInPage, ReloadData starts that page's matching animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.Upgrade;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class CheckInViewModel : ViewModelBase
    {
        private readonly IUserManager _userManager;
        private readonly ILocalizationService _localizationService;
        private readonly IAmenitiesService _amenitiesService;
        private readonly IDialogService _dialogService;
        private readonly IMembershipUpgradeHandler _membershipUpgradeHandler;
        private readonly IFeatureAvailability _featureAvailability;
        private const string AmenityResourcePrefix = "Amenity_";
        private bool isBlackCard;
        private bool isPendingBlackCard;
        private bool isBlackCardCongrats;
        private bool canUpgrade;
        private string upgradeOffer;
        private string _sentenceTextSpan1;
        private string _sentenceTextSpan2;
        private string _sentenceTextSpan3;
        private string galdalinClubId;
        private bool isConfettiAnimating;
        private bool isTransitionViewModel;

        private string keyTag = string.Empty;

        public SmartObservableCollection<string> Amenities { get; private set; } = new SmartObservableCollection<string>();

        /// <summary>
        /// Serialises concurrent ReloadData calls so status flags and eligibility resets are not
        /// interleaved.
        /// </summary>
        private readonly object dataLock = new object();

        public CheckInViewModel(ContentPageBase page,
                                IUserManager userManager,
                                ILocalizationService localizationService,
                                IAmenitiesService amenitiesService,
                                IDialogService dialogService,
                                IMembershipUpgradeHandler membershipUpgradeHandler,
                                IFeatureAvailability featureAvailability,
                                bool isTransitionViewModel = false,
                                bool upgradeAnimation = false) : base(page)
        {
            // Services are stored before any flag is set, because the flag setters call
            // UpdateSentenceText, which reads _userManager through ShowKeyTagData.
            _userManager = userManager;
            _localizationService = localizationService;
            _amenitiesService = amenitiesService;
            _dialogService = dialogService;
            _membershipUpgradeHandler = membershipUpgradeHandler;
            _featureAvailability = featureAvailability;

            Title = "Check In";

            // Null-conditional access leaves the club id null when there is no user manager or
            // membership.
            GALDALINClubId = _userManager?.Membership?.GaldalinClubId;

            this.isTransitionViewModel = isTransitionViewModel;
            IsConfettiAnimating = upgradeAnimation;

            // A transition instance skips the real membership state and forces the pending flag so
            // the pending text shows.
            if (!this.isTransitionViewModel)
            {
                // Both Black_Card and Unlimited count as black card for colours and sentence text.
                IsBlackCard = _userManager?.Membership?.DigitalExperience == LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience.Black_Card ||
                              _userManager?.Membership?.DigitalExperience == LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience.Unlimited;
                IsPendingBlackCard = _userManager?.UserUpgradeStatus == UserManager.PendingUpgradeStatus.Pending;
                IsBlackCardCongrats = _userManager?.UserUpgradeStatus == UserManager.PendingUpgradeStatus.Congrats;
            }
            else
            {
                IsBlackCard = false;
                IsPendingBlackCard = true; // do not use IsPendingBlackCard for anything other than showing the
                // right text when this is a transition VM, since one will not be made for this purpose
            }
        }

        /// <summary>
        /// Determines if the logged in user can upgrade or not (used for control visibility)
        /// </summary>
        public bool CanUpgrade
        {
            get => canUpgrade;
            set
            {
                // No equality check here, so change notifications for this property and both
                // visibility properties fire on every assignment, even when the value is
                // unchanged.
                canUpgrade = value;
                OnPropertyChanged(nameof(CanUpgrade));
                OnPropertyChanged(nameof(NeedShowUpgradeSection));
                OnPropertyChanged(nameof(IsLearnMoreButtonVisible));
            }
        }

        public bool IsBlackCard
        {
            get => isBlackCard;
            set
            {
                // Passes the names of the colour and card-text properties derived from this flag
                // so bindings on them refresh together.
                SetProperty(ref isBlackCard, value, nameof(IsBlackCard), new List<string>()
                {
                    nameof(StartColor),
                    nameof(EndColor),
                    nameof(CardTypeText),
                });
                UpdateSentenceText();
                OnPropertyChanged(nameof(IsLearnMoreButtonVisible));
            }
        }

        public bool IsLearnMoreButtonVisible => !IsBlackCard && CanUpgrade;

        public string BlackCardLogoImageSource
        {
            get
            {
                // Only Spanish gets the Spanish logo; every other culture falls back to the
                // English one.
                if (_localizationService.CurrentCulture == AvailableCulture.Spanish)
                {
                    return "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_es.svg";
                }

                return "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_en.svg";
            }
        }

        public bool IsPendingBlackCard
        {
            get => isPendingBlackCard;
            set
            {
                SetProperty(ref isPendingBlackCard, value);
                UpdateSentenceText();
            }
        }

        public bool IsBlackCardCongrats
        {
            get => isBlackCardCongrats;
            set
            {
                SetProperty(ref isBlackCardCongrats, value);
                UpdateSentenceText();
            }
        }

        public bool IsConfettiAnimating
        {
            get => isConfettiAnimating;
            set
            {
                SetProperty(ref isConfettiAnimating, value);
            }
        }

        /// <summary>
        /// Each colour is chosen from this flag alone: a theme resource when black card, otherwise
        /// a fixed hex literal.
        /// </summary>
        public Color StartColor => IsBlackCard ? ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurpleDark)
            : Color.FromHex("#51297a");

        public Color EndColor => IsBlackCard ? ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple)
            : Color.FromHex("#6a267a");

        public string CardTypeText => Strings.ClassicMembership;

        /// <summary>
        /// Key tag of user
        /// </summary>
        public string KeyTag
        {
            get => keyTag;
            set => SetProperty(ref keyTag, value);
        }

        /// <summary>
        /// Returns true if the logged in user has a valid key tag; false if not valid
        /// </summary>
        public bool ShowKeyTagData => _userManager?.IsUserKeyTagValid ?? false;

        public bool NeedShowUpgradeSection => CanUpgrade;
        /// <summary>
        /// The label depends only on whether bundle upgrades are available, not on the user's
        /// eligibility.
        /// </summary>
        public string UpgradeButtonText => _featureAvailability.PfBundleUpgrades.IsAvailable ?
                    Strings.CheckIn_LearnMoreText : Strings.LearnMore;

        public double SentenceFontSize => IsPendingBlackCard ? (double)ResourceHelper.Get(ResourceKeys.Global_Fonts_Size_Body) :
                                                               (double)ResourceHelper.Get(ResourceKeys.Global_Fonts_Size_H4);

        /// <summary>
        /// Later checks override earlier ones. For a black card user in the congrats state who also
        /// has a valid key tag, span 1 is first set to the upgrade success text and then replaced
        /// by the workout greeting. Spans 2 and 3 are cleared first so they stay empty unless the
        /// key tag branch runs.
        /// </summary>
        public void UpdateSentenceText()
        {
            SentenceTextSpan2 = string.Empty;
            SentenceTextSpan3 = string.Empty;

            if (IsBlackCardCongrats && IsBlackCard)
            {
                SentenceTextSpan1 = Strings.CheckIn_UpgradeSuccessCompletion;
            }

            if (IsPendingBlackCard)
            {
                SentenceTextSpan1 = Strings.CheckIn_PendingMembershipUpgrade;
            }

            if (ShowKeyTagData)
            {
                SentenceTextSpan1 = Strings.CheckIn_great_workout_span1;
                // A missing user or given name yields just "!" because the concatenation treats
                // null as empty.
                SentenceTextSpan2 = _userManager.UserDetails?.User?.GivenName + "!";
                SentenceTextSpan3 = Strings.CheckIn_great_workout_span3;
            }
        }

        public string SentenceTextSpan1
        {
            get => _sentenceTextSpan1;
            set
            {
                SetProperty(ref _sentenceTextSpan1, value);
            }
        }
        public string SentenceTextSpan2
        {
            get => _sentenceTextSpan2;
            set
            {
                SetProperty(ref _sentenceTextSpan2, value);
            }
        }
        public string SentenceTextSpan3
        {
            get => _sentenceTextSpan3;
            set
            {
                SetProperty(ref _sentenceTextSpan3, value);
            }
        }
        public string GALDALINClubId
        {
            get => galdalinClubId;
            set => SetProperty(ref galdalinClubId, value);
        }

        #region Commands

        public Command AppearingCommand
        {
            get
            {
                // A fresh Command is built on each read, bound to ReloadData.
                return new Command(ReloadData);
            }
        }

        public ICommand DismissCommand
        {
            get
            {
                // The ExtendedCommand is created once per property name and logged to analytics
                // under the given event name.
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(DismissCommandHandler, this, "CheckInViewModel.Dismiss",
                                               logToAnalyticsService: true);
                }, nameof(DismissCommand));
            }
        }

        public ICommand UpgradeCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(UpgradeCommandHandler, this, "CheckInViewModel.Upgrade",
                                               logToAnalyticsService: true);
                }, nameof(UpgradeCommand));
            }
        }

        private async Task UpgradeCommandHandler()
        {
            // The guard repeats the visibility rule, so the command does nothing until an
            // eligibility response has enabled upgrading.
            if (CanUpgrade)
            {
                // upgradeOffer is the first offer id from the last eligible response, or null if
                // that list was empty.
                await _membershipUpgradeHandler.HandleUpgradeAsync(Page.Navigation, upgradeOffer);
            }
        }

        private async Task DismissCommandHandler()
        {
            await PopPageAsync(true);
        }

        #endregion

        public void ReloadData()
        {
            lock (dataLock)
            {
                // Only a non-transition instance re-reads upgrade status. A transition instance
                // keeps the forced pending flag.
                if (!isTransitionViewModel)
                {
                    IsPendingBlackCard = _userManager?.UserUpgradeStatus == UserManager.PendingUpgradeStatus.Pending;

                    if (_userManager != null &&
                        _userManager.UserUpgradeStatus == UserManager.PendingUpgradeStatus.Congrats)
                    {
                        // DidUpgradeSucceed runs only in the Congrats state. Its result controls
                        // both the notification log and the animations.
                        var upgradeSuccessful = _userManager?.DidUpgradeSucceed(_userManager.Membership) ?? false;

                        if (upgradeSuccessful)
                        {
                            // The user is recorded as notified only on success, so a failed
                            // upgrade is not logged here.
                            _userManager.LogUserNotifiedOfUpgradeResult();

                            //fade to black only if the upgrade succeeded
                            if ((_userManager.Membership?.DigitalExperience == LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience.Black_Card ||
                                 _userManager.Membership?.DigitalExperience == LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience.Unlimited) &&
                                Page is CheckInPage checkInPage)
                            {
                                this.IsBlackCardCongrats = upgradeSuccessful;
                                checkInPage.FadeToBlackCard(this);
                            }

                            // BlackEssentials is handled separately with confetti and a different
                            // fade. A membership is never both this and black card, so at most one
                            // animation starts.
                            if (_userManager.Membership?.DigitalExperience == LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience.BlackEssentials &&
                                Page is CheckInPage page)
                            {
                                this.IsConfettiAnimating = upgradeSuccessful;
                                page.FadeToClassicPlus(this);
                            }
                        }
                    }
                }
                else
                {
                    IsPendingBlackCard = true; // do not use IsPendingBlackCard for anything other than showing the
                                               // right text when this is a transition VM, since one will not be made for
                                               // this purpose.
                }
                KeyTag = _userManager?.UserKeyTag;
                // Eligibility is reset before the request so a stale upgrade prompt or offer is
                // not shown while the new answer is pending.
                CanUpgrade = false;
                upgradeOffer = null;

                // The eligibility check runs off the calling thread. The lock covers only the
                // synchronous steps above, so the handlers below run after ReloadData has
                // returned.
                Task.Run(async () =>
                {
                    // The callback receives a cached answer first. The awaited result then
                    // overwrites it, so the handler can run twice and the fresher response wins.
                    var response = await _userManager.CanUserUpgrade(cachingResponse =>
                    {
                        HandleUpgradeEligibilityResponse(cachingResponse.Data, cachingResponse.Error);
                    });

                    HandleUpgradeEligibilityResponse(response.Result, response.Error);
                });
            }
        }

        private void HandleUpgradeEligibilityResponse(UpgradeEligibilityResponse response, Exception error)
        {
            // Upgrading is offered only with no error and the feature check passing. Even then,
            // CanUpgrade takes the response's own flag, so it can still be false.
            if (error == null && Dependencies.FeatureAvailability.UserCanUpgrade(response).IsAvailable)
            {
                CanUpgrade = response.CanUpgrade;
                upgradeOffer = response.GaldalinOfferIds.FirstOrDefault();
            }
            else
            {
                // Any error or failed feature check disables the prompt and drops the offer.
                CanUpgrade = false;
                upgradeOffer = null;
            }
        }

        public async Task GetAmenitiesList(string galdalinClubId)
        {
            // Fetching happens only while the collection is empty, so once filled, later calls
            // reuse it. An empty result leaves it empty, so the next call tries again.
            if (!Amenities.Any())
            {
                try
                {
                    var amenities = await _amenitiesService.GetAmenitiesForMembershipLocalizedAsync(galdalinClubId, _userManager.Membership?.DigitalExperience);
                    if (amenities.Any())
                    {
                        // Reset replaces the contents of the existing collection, so bindings keep
                        // the same instance.
                        Amenities.Reset(amenities);
                    }
                }
                catch (Exception)
                {
                    // Any failure, including a null membership reaching the service, shows one
                    // generic alert and leaves the list unchanged.
                    await _dialogService.ShowAlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle);
                }
            }
        }

        public override async Task<bool> HandleLink(LinkIntent data)
        {
            // A check-in link is fully handled by popping to the root page. Any other intent is
            // passed to the base class.
            if (data.IntentType == LinkIntent.IntentTypes.CheckIn)
            {
                await PopToRootAsync(false, false);
                return true;
            }

            return await base.HandleLink(data);
        }

        /// <summary>
        /// Only checks for valid format
        /// </summary>
        /// <param name="keyTag">The Key Tag</param>
        /// <returns>True if valid format</returns>
        public static bool ValidateKeyTag(string keyTag)
        {
            // Any non-empty string passes, including whitespace-only text such as a single space.
            return !string.IsNullOrEmpty(keyTag);
        }

        public async Task ChangePage(Page newPage)
        {
            // Replacement happens only when the current page is a CheckInPage. Otherwise the call
            // completes without navigating.
            if (Page is CheckInPage currentPage)
            {
                await TryInsertPageBeforeAndClosePage(newPage, currentPage, true);
            }
        }
    }
}
