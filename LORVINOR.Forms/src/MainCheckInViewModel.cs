/*
 * Drives the check-in screen. It reads membership, upgrade status and key tag data from the user
 * manager and turns them into bindable flags, texts and logo paths. Its commands navigate to the
 * join, link, club choice, guest list and upgrade flows. The constructor stores the services and
 * calls Init, which sets the Black Card and pending-upgrade flags, starts loading amenities
 * without waiting, and calls ReloadData. ReloadData refreshes user-derived values under a lock,
 * may start the upgrade-success animation on the page, and then asks in the background whether an
 * upgrade is offered; a transition instance ignores the stored upgrade status and shows the
 * pending state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using TinyIoC;
using UpgradeEligibilityResponse = LORVINOR.Models.UpgradeEligibilityResponse;

namespace LORVINOR.Forms
{
    public class MainCheckInViewModel : ViewModelBase
    {

        #region Fields

        readonly IUserManager _userManager;
        readonly ILocalizationService _localizationService;
        readonly IAmenitiesService _amenitiesService;
        readonly IDialogService _dialogService;
        readonly IMembershipUpgradeHandler _membershipUpgradeHandler;
        readonly IFeatureAvailability _featureAvailability;
        /// <summary>
        /// First offer id from the latest eligibility answer, or null when nothing was offered or
        /// upgrading is unavailable; it is passed unchanged to the upgrade handler.
        /// </summary>
        private string _upgradeOffer;

        /// <summary>
        /// When true, Init and ReloadData skip the user manager's upgrade status and force
        /// IsPendingUpgrade to true.
        /// </summary>
        private bool _isTransitionViewModel;
        ContentPageBase _basePage;
        private bool _canUpgrade;

        private bool _isBlackCard;
        bool _isBlackCardCongrats;
        bool _isLoadingAmenities;
        bool _isConfettiAnimating;
        /// <summary>
        /// Filled only by InitPerksAsync; while it stays empty, each InitPerksAsync call fetches
        /// again.
        /// </summary>
        public SmartObservableCollection<BCAmenityViewModel> AmenitiesSource { get; private set; } = new SmartObservableCollection<BCAmenityViewModel>();

        #endregion

        #region Constructor

        /// <summary>
        /// Init runs last so every service field and the transition flag are set before it reads
        /// them; upgradeAnimation only seeds IsConfettiAnimating.
        /// </summary>
        public MainCheckInViewModel(
            ContentPageBase page,
            IUserManager userManager,
            ILocalizationService localizationService,
            IAmenitiesService amenitiesService,
            IDialogService dialogService,
            IMembershipUpgradeHandler membershipUpgradeHandler,
            IFeatureAvailability featureAvailability,
            bool isTransitionViewModel = false,
            bool upgradeAnimation = false) : base(page)
        {
            _userManager = userManager;
            _localizationService = localizationService;
            _amenitiesService = amenitiesService;
            _dialogService = dialogService;
            _membershipUpgradeHandler = membershipUpgradeHandler;
            _featureAvailability = featureAvailability;
            _basePage = page;
            // With no user manager or membership, the club id stays null.
            GALDALINClubId = _userManager?.Membership?.GaldalinClubId;
            _isTransitionViewModel = isTransitionViewModel;
            IsConfettiAnimating = upgradeAnimation;
            Init();
        }

        #endregion

        #region Properties

        public bool CanUpgrade
        {
            get
            {
                return _canUpgrade;
            }
            set
            {
                // Change notices are also raised for the two properties derived from this flag,
                // since bindings re-read them only when notified; without them the upgrade section
                // and Learn More button would keep stale visibility.
                _canUpgrade = value;
                OnPropertyChanged(nameof(CanUpgrade));
                OnPropertyChanged(nameof(NeedShowUpgradeSection));
                OnPropertyChanged(nameof(IsLearnMoreButtonVisible));
            }
        }

        public bool IsBlackCard
        {
            get
            {
                return _isBlackCard;
            }
            set
            {
                _isBlackCard = value;
                OnPropertyChanged(nameof(IsBlackCard));
                // The sentence depends on IsBlackCard together with IsBlackCardCongrats, so it is
                // rebuilt whenever either changes.
                UpdateSentenceText();
                OnPropertyChanged(nameof(IsLearnMoreButtonVisible));
            }
        }

        public bool IsLearnMoreButtonVisible
        {
            get 
            {
                // Example: a Black Card member with an upgrade offer gets false, while a non-Black
                // member with CanUpgrade true gets true.
                return !IsBlackCard && CanUpgrade;
            }
        }

        public string BlackCardLogoImageSource => _localizationService.CurrentCulture == AvailableCulture.Spanish ? "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_es.svg" : "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_en.svg";

        /// <summary>
        /// Spanish culture picks the _es file and any other culture the _en file; the light variant
        /// goes to a classic member with an unlocked guest barcode, the dark one to everyone else.
        /// </summary>
        public string BCGLogoImageSource => _localizationService.CurrentCulture == AvailableCulture.Spanish ? (IsClassicUnlockedBCG ? "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_es.svg" : "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_dark_es.svg") : (IsClassicUnlockedBCG ? "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_light_en.svg" : "resource://LORVINOR.Forms.Resources.SvgImages.logo_black_card_dark_en.svg");
        
        public Xamarin.Forms.ImageSource BlockedFeatureLogoSource => ImageResourceExtension.GetImageNamed("blocked-feature-tag.png");

        public bool IsBlackCardCongrats
        {
            get
            {
                return _isBlackCardCongrats;
            }
            set
            {
                SetProperty(ref _isBlackCardCongrats, value, nameof(IsBlackCardCongrats));
                // This alone changes span 1 to the success text only when IsBlackCard is also
                // true.
                UpdateSentenceText();
            }
        }

        public bool IsLoadingAmenities
        {
            get
            {
                return _isLoadingAmenities;
            }
            set
            {
                SetProperty(ref _isLoadingAmenities, value, nameof(IsLoadingAmenities));
            }
        }

        public bool IsConfettiAnimating
        {
            get
            {
                return _isConfettiAnimating;
            }
            set
            {
                SetProperty(ref _isConfettiAnimating, value, nameof(IsConfettiAnimating));
            }
        }

        /// <summary>
        /// True only for a Black or Signature member who is also flagged as a Black Card guest and
        /// has an unlocked barcode, false in every other case. It can never be true together with
        /// IsUnlockedBCG, which requires the Guest membership type.
        /// </summary>
        public bool IsClassicUnlockedBCG => (_userManager.UserMembershipType == UserMembershipType.Black || _userManager.UserMembershipType == UserMembershipType.Signature) && _userManager.IsBlackCardGuest ? _userManager.UserHasUnlockedBarcode : false;
        /// <summary>
        /// For a Black Card guest with no membership of their own and an unlocked barcode.
        /// </summary>
        public bool IsUnlockedBCG => _userManager.UserMembershipType == UserMembershipType.Guest && _userManager.UserHasUnlockedBarcode;
        public string CardTypeText => Resources.Strings.ClassicMembership;
        public string KeytagTitle => Resources.Strings.KeytagTitle;
        public string EnjoyAllPerks => Resources.Strings.CheckIn_BlackCard_EnjoyAllThePerks;
        public string InviteGuest => Resources.Strings.InviteBCGuest;
        /// <summary>
        /// Classic unlocked guests see the home club label, unlocked plain guests see the join
        /// label, and everyone else gets an empty string; BCGButtonHandlerAsync follows the same
        /// two cases.
        /// </summary>
        public string BCGButtonName => IsClassicUnlockedBCG ? Resources.Strings.View_My_Home_Club : IsUnlockedBCG ? Resources.Strings.BlackCardGuestInvitePage_JoinNow : string.Empty;
        public bool IsBCGBecomeMemberTextVisible => !IsClassicUnlockedBCG;
        public string BCGWelcomeText => string.Format(Resources.Strings.Guest_Name_WithStringFormat, _userManager.UserDetails?.User?.GivenName, _userManager.UserDetails?.User?.FamilyName);
        public string BCGInviteDescriptionText => Resources.Strings.BlackCardGuestGuest_invited;
        public string BCGBecomeMemberText => Resources.Strings.BlackCardGuestInvitePage_BecomeMemberText;
        public bool BCGIsButtonVisible => true;
        string _keyTag = string.Empty;
        /// <summary>
        /// Serializes the synchronous body of ReloadData when it is called from more than one
        /// thread.
        /// </summary>
        object dataLock = new Object();
        public string KeyTag
        {
            get
            {
                return _keyTag;
            }
            set
            {
                SetProperty(ref _keyTag, value, nameof(KeyTag));
            }
        }
        /// <summary>
        /// False when there is no user manager.
        /// </summary>
        public bool ShowKeyTagData => _userManager?.IsUserKeyTagValid ?? false;
        public bool NeedShowUpgradeSection => CanUpgrade;

        public string UpgradeButtonText => _featureAvailability.PfBundleUpgrades.IsAvailable ? Resources.Strings.CheckIn_LearnMoreText : Resources.Strings.LearnMore;

        /// <summary>
        /// Uses the smaller body size while an upgrade is pending and H4 otherwise. The
        /// IsPendingUpgrade setter raises no change notice for this property.
        /// </summary>
        public double SentenceFontSize => IsPendingUpgrade ? (double)ResourceHelper.Get(ResourceKeys.Global_Fonts_Size_Body) : (double)ResourceHelper.Get(ResourceKeys.Global_Fonts_Size_H4);

        /// <summary>
        /// Later checks overwrite earlier ones, so a valid key tag wins over the pending text,
        /// which wins over the success text. Example: a Black Card member with success status, no
        /// pending upgrade and an invalid key tag gets the success text in span 1 and empty spans 2
        /// and 3. When none of the three conditions holds, spans 2 and 3 are cleared but span 1
        /// keeps its previous value.
        /// </summary>
        public void UpdateSentenceText()
        {
            SentenceTextSpan2 = string.Empty;
            SentenceTextSpan3 = string.Empty;

            if (IsBlackCardCongrats && IsBlackCard)
                SentenceTextSpan1 = Resources.Strings.CheckIn_UpgradeSuccessCompletion;
            if (IsPendingUpgrade)
                SentenceTextSpan1 = Resources.Strings.CheckIn_PendingMembershipUpgrade;

            if (ShowKeyTagData)
            {
                SentenceTextSpan1 = Resources.Strings.CheckIn_great_workout_span1;
                // Becomes the given name followed by "!", or just "!" when no user details are
                // loaded.
                SentenceTextSpan2 = $"{_userManager.UserDetails?.User?.GivenName}!";
                SentenceTextSpan3 = Resources.Strings.CheckIn_great_workout_span3;
            }
        }

        string _sentenceTextSpan1;
        public string SentenceTextSpan1
        {
            get
            {
                return _sentenceTextSpan1;
            }
            set
            {
                SetProperty(ref _sentenceTextSpan1, value, nameof(SentenceTextSpan1));
            }
        }

        string _sentenceTextSpan2;
        public string SentenceTextSpan2
        {
            get
            {
                return _sentenceTextSpan2;
            }
            set
            {
                SetProperty(ref _sentenceTextSpan2, value, nameof(SentenceTextSpan2));
            }
        }

        string _sentenceTextSpan3;
        public string SentenceTextSpan3
        {
            get
            {
                return _sentenceTextSpan3;
            }
            set
            {
                SetProperty(ref _sentenceTextSpan3, value, nameof(SentenceTextSpan3));
            }
        }

        private string _galdalinClubId;
        public string GALDALINClubId
        {
            get
            {
                return _galdalinClubId;
            }
            set
            {
                SetProperty(ref _galdalinClubId, value, nameof(GALDALINClubId));
            }
        }

        private string _username;
        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                SetProperty(ref _username, value, nameof(Username));
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                SetProperty(ref _isBusy, value, nameof(IsBusy));
            }
        }

        private bool _isPendingUpgrade;
        public bool IsPendingUpgrade
        {
            get
            {
                return _isPendingUpgrade;
            }
            set
            {
                SetProperty(ref _isPendingUpgrade, value, nameof(IsPendingUpgrade));
            }
        }

        private bool _isUpgradeButtonVisible;
        public bool IsUpgradeButtonVisible
        {
            get
            {
                return _isUpgradeButtonVisible;
            }
            set
            {
                SetProperty(ref _isUpgradeButtonVisible, value, nameof(IsUpgradeButtonVisible));
            }
        }

        private bool _isInviteAGuestVisible;
        public bool IsInviteAGuestVisible
        {
            get
            {
                return _isInviteAGuestVisible;
            }
            set
            {
                SetProperty(ref _isInviteAGuestVisible, value, nameof(IsInviteAGuestVisible));
            }
        }

        #endregion

        #region Commands
        /// <summary>
        /// Each command is built through LazyCommandInitializer under its own property name, and
        /// its handler runs through ExtendedCommand with this view model.
        /// </summary>
        public System.Windows.Input.ICommand DismissCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(
                        DismissCommandHandler,
                        this);
                }, nameof(DismissCommand));
            }
        }

        public System.Windows.Input.ICommand UpgradeCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(
                        UpgradeCommandHandler,
                        this);
                }, nameof(UpgradeCommand));
            }
        }

        public System.Windows.Input.ICommand ShowGuestsListCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(
                      ShowGuestsList,
                      this);
                }, nameof(ShowGuestsListCommand));
            }
        }

        public System.Windows.Input.ICommand JoinPlanetCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(JoinPlanetHandlerAsync, this);
                }, nameof(JoinPlanetCommand));
            }
        }

        public System.Windows.Input.ICommand LinkMembershipCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(LinkMembershipHandler, this, "BlockedFeatureViewModel.LinkMembership");
                }, nameof(LinkMembershipCommand));
            }
        }

        public System.Windows.Input.ICommand BCGButtonCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(
                            BCGButtonHandlerAsync,
                            this);
                }, nameof(BCGButtonCommand));
            }
        }
        #endregion

        #region Command Handlers
        /// <summary>
        /// Join and link start the same join state and differ only in the startup page.
        /// </summary>
        async Task JoinPlanetHandlerAsync()
            => await Dependencies.StateMachine.Run(new JoinState(JoinState.StartupPage.Join, null));

        async Task LinkMembershipHandler()
            => await Dependencies.StateMachine.Run(new JoinState(JoinState.StartupPage.Link, null));

        /// <summary>
        /// The two conditions are mutually exclusive, so at most one branch runs. A classic guest
        /// gets the home keytag view only when the hosting page is a MainCheckInPage; otherwise the
        /// tap does nothing.
        /// </summary>
        protected async Task BCGButtonHandlerAsync()
        {
            if (IsClassicUnlockedBCG && _basePage is MainCheckInPage vc)
            {
                vc.ViewHomeKeytag(this);
            }

            if (IsUnlockedBCG)
            {
                await PushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow));
            }
        }

        async Task UpgradeCommandHandler()
        {
            // CanUpgrade is checked again because eligibility is refreshed in the background and
            // can turn false after the button appears; the offer passed may still be null if the
            // answer had no offer ids.
            if (CanUpgrade)
            {
                await _membershipUpgradeHandler.HandleUpgradeAsync(Page.Navigation, _upgradeOffer);
            }
        }

        async void ShowGuestsList()
        {
            await PushPageAsync(new BCMemberGuestsListPage());
        }

        async Task DismissCommandHandler()
        {
            await PopPageAsync();
        }
        #endregion

        /// <summary>
        /// Setter order matters. IsBlackCardCongrats is set last in the normal branch and
        /// IsBlackCard last in the transition branch, and both setters rebuild the sentence, so the
        /// final text already sees the new pending flag.
        /// </summary>
        public void Init()
        {
            if (!_isTransitionViewModel)
            {
                IsBlackCard = _userManager?.Membership?.DigitalExperience is DigitalExperience.Black_Card ||
                _userManager?.Membership?.DigitalExperience is DigitalExperience.Signature;
                IsPendingUpgrade = _userManager?.UserUpgradeStatus == UserManager.PendingUpgradeStatus.UpgradeInProgress;
                IsBlackCardCongrats = _userManager?.UserUpgradeStatus == UserManager.PendingUpgradeStatus.ShouldShowSuccessMessage;
            }
            else
            {
                IsPendingUpgrade = true;
                IsBlackCard = false;
            }
            // Hidden while an upgrade is pending or when the guest feature is off.
            IsInviteAGuestVisible = _featureAvailability.EnableBlackCardGuest.IsAvailable && !IsPendingUpgrade;

            // Not awaited, so ReloadData runs while the amenities may still be loading.
            InitPerksAsync().DoNotAwait();
            ReloadData();
        }

        async Task InitPerksAsync()
        {
            // Once the list has entries, later calls skip the fetch.
            if (!AmenitiesSource.Any())
            {
                IsLoadingAmenities = true;

                try
                {
                    var items = await _amenitiesService.GetAmenitiesForMembershipLocalizedAsync(_userManager?.Membership?.GaldalinClubId, _userManager.Membership?.DigitalExperience);
                    // An empty result leaves the collection empty, so the next call fetches again.
                    if (items.Any())
                        AmenitiesSource.Reset(items.Select(a => new BCAmenityViewModel(Page) { DisplayName = a }).ToList());
                }
                catch (Exception)
                {
                    // Any failure becomes a generic alert and is not rethrown; the finally block
                    // still clears the loading flag.
                    await _dialogService.ShowAlertAsync(Resources.Strings.General_ErrorOccurredDescription, Resources.Strings.General_ErrorOccurredTitle);
                }
                finally
                {
                    IsLoadingAmenities = false;
                }
            }
        }

        /// <summary>
        /// Refreshes name, key tag, guest-invite visibility and pending state, handles a pending
        /// upgrade-success message, and then restarts the eligibility check. Init calls it once,
        /// and it can be called again to refresh.
        /// </summary>
        public void ReloadData()
        {
            lock (dataLock)
            {
                // Given name followed by "!", or just "!" without user details.
                Username = $"{_userManager.UserDetails?.User?.GivenName}!";
                IsInviteAGuestVisible = _featureAvailability.EnableBlackCardGuest.IsAvailable && !IsPendingUpgrade;
                if (!_isTransitionViewModel)
                {
                    IsPendingUpgrade = _userManager?.UserUpgradeStatus == UserManager.PendingUpgradeStatus.UpgradeInProgress;
                    // On success status, the user manager decides whether the upgrade succeeded
                    // for the current membership; a failed result changes nothing here.
                    if (_userManager?.UserUpgradeStatus == UserManager.PendingUpgradeStatus.ShouldShowSuccessMessage)
                    {
                        var upgradeSuccess = _userManager?.DidUpgradeSucceed(_userManager.Membership) ?? false;
                        if (upgradeSuccess)
                        {
                            // Logs the notification first; the pending flag below is then read
                            // again from the user manager after this call.
                            _userManager.LogUserNotifiedOfUpgradeResult();

                            // The congrats text, confetti, button visibility and fade apply only
                            // when the hosting page is a MainCheckInPage; otherwise only the log
                            // call happens.
                            if (Page is MainCheckInPage vc)
                            {
                                IsPendingUpgrade = _userManager.UserUpgradeStatus == UserManager.PendingUpgradeStatus.UpgradeInProgress;
                                IsBlackCardCongrats = upgradeSuccess;
                                IsConfettiAnimating = upgradeSuccess;
                                IsInviteAGuestVisible = _featureAvailability.EnableBlackCardGuest.IsAvailable && !IsPendingUpgrade;
                                IsUpgradeButtonVisible = !IsPendingUpgrade;
                                vc.FadeToUpgrade(this);
                            }
                        }
                    }
                }
                else
                {
                    IsPendingUpgrade = true;
                }
                KeyTag = _userManager?.UserKeyTag;

                // Eligibility is cleared first, so the upgrade section stays hidden until a fresh
                // answer arrives.
                CanUpgrade = false;
                _upgradeOffer = null;
                // The check runs on the thread pool and is not awaited. ReloadData returns without
                // waiting for it, and the property changes it causes come from a pool thread.
                Task.Run(async () =>
                {
                    // The callback and the final result both go through
                    // HandleUpgradeEligibilityResponse, so whichever runs last decides CanUpgrade
                    // and the offer.
                    var res = await _userManager.CanUserUpgrade((response) =>
                    {
                        HandleUpgradeEligibilityResponse(response.Data, response.Error);
                    });

                    HandleUpgradeEligibilityResponse(res.Result, res.Error);
                });
            }
        }

        private void HandleUpgradeEligibilityResponse(UpgradeEligibilityResponse response, Exception error)
        {
            // An upgrade is offered only when there was no error and the feature gate accepts the
            // response. CanUpgrade then follows the response, and the offer is its first id, or
            // null if the list is empty. Any other case clears both, matching the reset in
            // ReloadData.
            if (error == null && Dependencies.FeatureAvailability.UserCanUpgrade(response).IsAvailable)
            {
                CanUpgrade = response.CanUpgrade;
                _upgradeOffer = response.GaldalinOfferIds.FirstOrDefault();
            }
            else
            {
                CanUpgrade = false;
                _upgradeOffer = null;
            }
        }

        #region implemented abstract members of ContentPageViewModelBase

        public async override Task<bool> HandleLink(LinkIntent data)
        {
            // A close-all-pages link pops back to the root page and reports the link as handled;
            // any other intent is passed to the base class.
            if (data.IntentType == LinkIntent.IntentTypes.CloseAllPages)
            {
                await PopToRootAsync(false, false);
                return true;
            }

            return await base.HandleLink(data);
        }

        #endregion
    }
}
