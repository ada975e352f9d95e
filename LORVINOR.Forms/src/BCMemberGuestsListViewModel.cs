/*
 * Drives a guest list screen: it loads guests from the remote service into an observable
 * collection, and sets a visibility state that decides which panel is shown (None, EmptyList,
 * GuestsList, UnavailableGuestList or ConnectionError). OnAppear is the entry point. Users for
 * whom IsAnyBCMember is true get their list loaded. Everyone else gets an unavailable panel whose
 * text, button and command depend on membership type, leading to an upgrade or a join flow.
 * Unlock, delete and invite each call the service with IsLoading raised around the call. Load
 * failures go through HandleError, which shows the ConnectionError panel when offline and a
 * generic alert otherwise.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.Upgrade;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using static LORVINOR.Forms.BCMemberGuestsListVisibilityScreenState;
using UpgradeEligibilityResponse = LORVINOR.Models.UpgradeEligibilityResponse;

namespace LORVINOR.Forms
{
    public class BCMemberGuestsListViewModel : ViewModelBase
    {
        #region Fields

        private bool _isFirstInit = true;
        private bool _isRefreshing;
        private bool _isLoading;
        private string _unavailableGuestListText;
        private bool _unavailableGuestListButtonVisible;
        private string _unavailableGuestListButtonText;
        /// <summary>
        /// Decides which panel the page shows; IsPlusButtonVisible is derived from it.
        /// </summary>
        private BCMemberGuestsListVisibilityScreenState _currentVisibilityScreenState;

        private readonly IPFX _galdalinService;
        private readonly IShareService _shareService;
        private readonly IDialogService _dialogService;
        private readonly IResourceService _resourceService;
        private readonly IUserManager _userManager;
        private readonly IMembershipUpgradeHandler _membershipUpgradeHandler;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly IEssentialsService _essentialsService;
        #endregion

        #region View Model Properties

        /// <summary>
        /// Bound list of guests. It is replaced wholesale by Reset on each successful load, and
        /// single entries are removed after a confirmed delete.
        /// </summary>
        public SmartObservableCollection<BlackCardGuestModel> GuestsSource { get; } = new SmartObservableCollection<BlackCardGuestModel>();

        public BCMemberGuestsListViewModel(
            ContentPageBase pageBase,
            IPFX galdalinService,
            IShareService shareService,
            IDialogService dialogService,
            IResourceService resourceService,
            IUserManager userManager,
            IMembershipUpgradeHandler membershipUpgradeHandler,
            IFeatureAvailability featureAvailability,
            IEssentialsService essentialsService) : base(pageBase)
        {

            _galdalinService = galdalinService;
            _shareService = shareService;
            _dialogService = dialogService;
            _resourceService = resourceService;
            _userManager = userManager;
            _membershipUpgradeHandler = membershipUpgradeHandler;
            _featureAvailability = featureAvailability;
            _essentialsService = essentialsService;

            // Starting at None keeps the plus button hidden until the first load decides between
            // EmptyList and GuestsList.
            CurrentVisibilityScreenState = None;
        }

        public BCMemberGuestsListVisibilityScreenState CurrentVisibilityScreenState
        {
            get => _currentVisibilityScreenState;
            set
            {
                if (_currentVisibilityScreenState == value) return;
                SetProperty(ref _currentVisibilityScreenState, value);
                // IsPlusButtonVisible is computed from this state, so its change notification has
                // to be raised by hand here.
                OnPropertyChanged(nameof(IsPlusButtonVisible));
            }
        }

        /// <summary>
        /// Read from the user manager on every access, so the switch in InitUnavailableGuestList
        /// sees the current membership type.
        /// </summary>
        private UserMembershipType CurrentMembershipType => _userManager.UserMembershipType;

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value) return;
                SetProperty(ref _isRefreshing, value);
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value) return;
                SetProperty(ref _isLoading, value);
            }
        }

        /// <summary>
        /// True only for EmptyList and GuestsList; the None, UnavailableGuestList and
        /// ConnectionError states hide the add button.
        /// </summary>
        public bool IsPlusButtonVisible => CurrentVisibilityScreenState == EmptyList || CurrentVisibilityScreenState == GuestsList;

        public string UnavailableGuestListText
        {
            get => _unavailableGuestListText;
            set
            {
                // The static string.Equals accepts null on either side, so clearing or first
                // setting the text does not throw.
                if (string.Equals(_unavailableGuestListText, value)) return;
                SetProperty(ref _unavailableGuestListText, value);
            }
        }

        public bool UnavailableGuestListButtonVisible
        {
            get => _unavailableGuestListButtonVisible;
            set
            {
                if (_unavailableGuestListButtonVisible == value) return;
                SetProperty(ref _unavailableGuestListButtonVisible, value);
            }
        }

        public string UnavailableGuestListButtonText
        {
            get => _unavailableGuestListButtonText;
            set
            {
                if (string.Equals(_unavailableGuestListButtonText, value)) return;
                SetProperty(ref _unavailableGuestListButtonText, value);
            }
        }

        private ICommand _unavailableGuestListButtonCommand;
        /// <summary>
        /// The setter is private and raises its own notification, because InitUnavailableGuestList
        /// swaps in a different command for each membership branch.
        /// </summary>
        public ICommand UnavailableGuestListButtonCommand
        {
            get => _unavailableGuestListButtonCommand;
            private set
            {
                if (Equals(_unavailableGuestListButtonCommand, value)) return;
                _unavailableGuestListButtonCommand = value;
                OnPropertyChanged(nameof(UnavailableGuestListButtonCommand));
            }
        }

        public ICommand RefreshCommand => LazyCommandInitializer(() => new ExtendedCommand(RefreshGuestsHandler, this));
        public ICommand GuestSelectedCommand => LazyCommandInitializer(() => new ExtendedCommand<BlackCardGuestModel>(GuestSelectedHandler, this));
        public ICommand ShowDeleteGuestPopupCommand => LazyCommandInitializer(() => new ExtendedCommand<BlackCardGuestModel>(ShowDeletePopupGuestHandler, this));
        public ICommand InviteNewGuestCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowInviteNewGuestActionSheet, this));

        /// <summary>
        /// Unlike the lazily built commands above, this getter builds a new Command on every read.
        /// </summary>
        public ICommand AppearingCommand => new Command(async () => await OnAppear());

        public async Task OnAppear()
        {
            try
            {
                // The spinner only shows when nothing is listed yet. For example, a return visit
                // with three guests already shown reloads without covering the list.
                if (_userManager.IsAnyBCMember)
                {
                    IsLoading = !GuestsSource.Any();
                    await LoadItemsAsync();
                }
                else
                {
                    await InitUnavailableGuestList();
                    CurrentVisibilityScreenState = UnavailableGuestList;
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading or from the unavailable-panel setup ends up in the
                // same offline/alert handling.
                await HandleError();
            }
            finally
            {
                // Runs on success and failure alike, which also clears the IsLoading set inside
                // InitUnavailableGuestList.
                IsLoading = false;
                _isFirstInit = false;
            }
        }

        private async Task InitUnavailableGuestList()
        {
            // These three types ask the service whether an upgrade is possible; NonMember and
            // UpgradeEligible go straight to the join flow without a remote call.
            switch (CurrentMembershipType)
            {
                case UserMembershipType.BCPlus:
                case UserMembershipType.BCMax:
                case UserMembershipType.Classic:
                {
                    // The eligibility check is remote, so the spinner is raised here and lowered
                    // by OnAppear's finally block.
                    IsLoading = true;
                    var responseCanUserUpgrade = await _userManager.CanUserUpgrade();

                    // Result is only read when Error is null, and the button is offered only when
                    // CanUpgrade is also true.
                    if (responseCanUserUpgrade.Error == null && responseCanUserUpgrade.Result.CanUpgrade)
                    {
                        // Classic users get the non-member wording, while BCPlus and BCMax users
                        // get the classic-member wording.
                        UnavailableGuestListText = CurrentMembershipType == UserMembershipType.Classic
                            ? Strings.UnavailableGuestListText_NonMember
                            : Strings.UnavailableGuestListText_ClassicMember;

                        UnavailableGuestListButtonText = Strings.UnavailableGuestListButtonText_ClassicMember;
                        UnavailableGuestListButtonVisible = true;

                        // The lambda captures this eligibility result, so a later tap navigates
                        // using the offers known at appearance time.
                        UnavailableGuestListButtonCommand = new ExtendedCommand(
                            async () => await NavigateToUpgrade(responseCanUserUpgrade.Result),
                            this);
                    }
                    else
                    {
                        // Only the text and visibility change here; the button command keeps
                        // whatever value it had before.
                        UnavailableGuestListText = Strings.UnavailableGuestListText_NonUpgradeableClassic;
                        UnavailableGuestListButtonVisible = false;
                    }

                    break;
                }

                case UserMembershipType.NonMember:
                case UserMembershipType.UpgradeEligible:
                {
                    UnavailableGuestListText = Strings.UnavailableGuestListText_NonMember;
                    UnavailableGuestListButtonText = Strings.UnavailableGuestListButtonText_NonMember;
                    UnavailableGuestListButtonVisible = true;

                    UnavailableGuestListButtonCommand = new ExtendedCommand(
                        async () =>
                        {
                            // Starts the join flow at its registration page through the shared
                            // StateMachine.
                            await StateMachine.Run(new JoinState(JoinState.StartupPage.Registration));
                        },
                        this);

                    break;
                }

                // Any other membership type is treated as an error: offline users see
                // ConnectionError, others see an alert.
                default:
                    await HandleError();
                    break;
            }
        }

        private async Task NavigateToUpgrade(UpgradeEligibilityResponse eligibilityResponse)
        {
            // With bundle upgrades unavailable, only the first offer id is used to open the
            // upgrade page.
            if (!_featureAvailability.PfBundleUpgrades.IsAvailable)
            {
                string offerId = eligibilityResponse.GaldalinOfferIds.FirstOrDefault();
                if (offerId != null)
                {
                    await PushPageAsync(new UpgradeMembershipPage(offerId));
                }
                else
                {
                    // CanUpgrade reported true but the list had no offer ids. The mismatch is
                    // asserted and tracked, and no page is opened.
                    var exception = new MembershipUpgradeException("CanUpgrade is true, but no available offers exist");

                    PFAssert.Fail(exception.Message);
                    Analytics.Current.TrackException(exception);
                }
            }
            else
            {
                // With bundle upgrades available, eligibility is fetched again instead of reusing
                // the passed-in response, and the fresh Result goes to the upgrade handler.
                var response = await _userManager.CanUserUpgrade();

                await _membershipUpgradeHandler.HandleUpgradeEligibilityAsync(Page.Navigation,
                    response.Result,
                    async offers =>
                {
                    // The callback takes the first offer whose digital experience is BCPlusSub and
                    // presents the subscription page modally inside a transparent navigation page.
                    var offer = offers.FirstOrDefault(
                        singleOffer => singleOffer.Details.DigitalExperience == DigitalExperience.BCPlusSub);

                    await PushPageModalAsync(new TransparentNavigationPage(new BlackCardPlusSubscriptionPage(offer)));
                }
                    );
            }
        }

        private async Task LoadItemsAsync()
        {
            var response = await _galdalinService.GetBlackCardGuestListAsync();
            // Only a result whose source is the service counts as success; any other source leaves
            // the collection and the state unchanged and falls through to HandleError.
            if (response.ResultSource != GALDALINServicesResponse.Source.Service)
            {
                await HandleError();
                return;
            }

            GuestsSource.Reset(response.Result);
            // The state follows the count: zero guests gives EmptyList, one or more gives
            // GuestsList.
            CurrentVisibilityScreenState = GuestsSource.Any() ? GuestsList : EmptyList;
        }

        private async Task RefreshGuestsHandler()
        {
            await LoadItemsAsync();
            // Reset only after LoadItemsAsync returns, so the refresh flag stays set for the whole
            // reload.
            IsRefreshing = false;
        }

        private async Task GuestSelectedHandler(BlackCardGuestModel guestModel)
        {
            IsLoading = true;
            // The guest is unlocked by its GaldalinUserId. On success the barcode is written onto
            // the same model instance held in GuestsSource before the success page opens.
            var response = await _galdalinService.UnlockBlackCardGuestAsync(guestModel.GaldalinUserId);

            if (response.ResultSource == GALDALINServicesResponse.Source.Service)
            {
                guestModel.Barcode = response.Result.Barcode;
                await PushPageAsync(new BCMemberGuestUnlockedSuccessPage(guestModel));
            }
            else
            {
                await _dialogService.ShowAlertAsync(Strings.General_ErrorOccurredDescription,
                    Strings.General_ErrorOccurredTitle);
            }

            IsLoading = false;
        }

        private void ShowDeletePopupGuestHandler(BlackCardGuestModel guestModel)
        {
            // Confirmation popup: the primary button only cancels, and the secondary button runs
            // the delete.
            var popup = new ExtendedConfirmationPopup(
                Strings.BlackCardGuestsListPage_AreYouSureToRemove,
                new PopupOptionModel
                {
                    Title = Strings.BlackCardGuestsListPage_DeleteGuest,
                    BackgroundIconColor = _resourceService.Get<Color>(ResourceKeys.Global_Colors_PFPurple),
                    SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.ic_trashcan.svg",
                    PrimaryButtonText = Strings.General_CancelText,
                    SecondaryButtonButtonText = Strings.Delete,
                    SecondaryButtonCommand = new Command(() =>
                    {
                        // The delete task is started without being awaited, because Command takes
                        // a synchronous action; DeleteGuestAsync reports service failures itself.
                        DeleteGuestAsync(guestModel);
                    })
                }
            );

            // The handler returns as soon as the popup is requested, without waiting for the
            // user's choice.
            popup.ShowAsync()
                 .DoNotAwait();
        }

        private async Task DeleteGuestAsync(BlackCardGuestModel guestModel)
        {
            IsLoading = true;
            var response = await _galdalinService.DeleteBlackCardGuestAsync(guestModel.GaldalinUserId);

            if (response.ResultSource == GALDALINServicesResponse.Source.Service)
            {
                // The local list changes only after the service confirms. Removing the last of one
                // guest leaves zero and switches to EmptyList, which keeps the plus button
                // visible.
                GuestsSource.Remove(guestModel);
                CurrentVisibilityScreenState = GuestsSource.Any() ? GuestsList : EmptyList;
            }
            else
            {
                await _dialogService.ShowAlertAsync(Strings.General_ErrorOccurredDescription,
                    Strings.General_ErrorOccurredTitle);
            }

            IsLoading = false;
        }

        private async void ShowInviteNewGuestActionSheet()
        {
            IsLoading = true;
            // Fetches a fresh invitation link on every tap, with the spinner covering the request
            // and the share sheet.
            var response = await _galdalinService.GetBlackCardGuestInvitationLinkAsync();
            if (response.ResultSource == GALDALINServicesResponse.Source.Service)
            {
                // The shared text is the localized invitation text, a single space, then the link
                // URL; no subject is passed.
                await _shareService.ShareLink(null, AppConfiguration.Current.GetLocalized(x=>x.Settings.BCGInvitationText) + " " + response.Result.Url);
            }
            else
            {
                await _dialogService.ShowAlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle);
            }
            IsLoading = false;
        }

        private async Task HandleError()
        {
            // Offline users get the ConnectionError panel with no alert. Online failures show a
            // generic alert and leave the current state as it was.
            if (_essentialsService.NetworkAccess != NetworkAccess.Internet)
            {
                CurrentVisibilityScreenState = ConnectionError;
                return;
            }

            await _dialogService.ShowAlertAsync(
                Strings.General_ErrorOccurredDescription,
                Strings.General_ErrorOccurredTitle);
        }

        #endregion
    }
}
