/*
 * Runs the dashboard screen. It builds its child view models on first appearance and fills the
 * carousel with the weekly and monthly graphs. On each appearance it refreshes club occupancy and
 * activity data, skipping either one while it is loading or if it ran within the last minute.
 * Check-in opens a different page depending on feature flags and membership type. Service,
 * user-manager and inbox events keep the counts, goals and graphs current. Member check-in, club
 * choice and how-it-works deep links pop to the root page on the main thread before acting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;
using System.Windows.Input;
using System.Globalization;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Core.Extensions;
using LORVINOR.OSDepend;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Forms.Resources;
using LORVINOR.Core.AppInbox;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The primary view model for the Dashboard page.
    /// This class is to be used for global shared functions and service calls.
    /// Any information that is to be propagated to various views within the dashboard page can be added within
    /// this ViewModel
    /// </summary>
    public class DashboardViewModel : ViewModelBase
    {
        /// <summary>
        /// Keys for TaskLimiter, which OnAppear uses to limit club and activity fetches to one per
        /// minute. The key names carry no other meaning.
        /// </summary>
        private const string LoadClubTaskId = "ClubDataFetch";
        private const string WeeklyAndMonthlyViewDataFetchTaskId = "WeeklyAndMonthlyViewDataFetch";
        /// <summary>
        /// Source of club details, profile, activity history and summary. It also raises the
        /// activity and profile change events subscribed to in the constructor.
        /// </summary>
        private readonly IPFX                     _galdalinService;
        private readonly IUserManager             _userManager;
        private readonly IFeatureAvailability     _featureAvailability;
        private readonly IAppInboxService         _appInboxService;
        private readonly IWatchService            _watchService;
        private readonly IDeviceService           _deviceService;
        private readonly IResourceService         _resourceService;
        private readonly IAppConfiguration        _appConfiguration;
        private readonly IDeepLinkService         _deepLinkService;
        private readonly IKeyboardHelperService   _keyboardHelperService;
        private readonly IPermissionService       _permissionService;

        /// <summary>
        /// Both tile view models stay null until the first OnAppear calls InitializeViewModels, so
        /// every use elsewhere checks for null.
        /// </summary>
        private Workouts.InboxMessagesTileViewModel _inboxMessagesTileViewModel;
        private Workouts.QrCardTileViewModel        _qrCardTileViewModel;

        private DashboardPage        dashboardPage;
        /// <summary>
        /// Cleared on the first OnAppear, so the child view models are created once and the unread
        /// count and inbox load run once from here.
        /// </summary>
        private bool                 _firstDashboardAppearing = true;
        /// <summary>
        /// Tells apart the first CarouselPosition assignment, logged with the Startup trigger, from
        /// later ones, logged as Swipe.
        /// </summary>
        private bool                 carouselInitialSet;
        private int                  carouselPosition;
        /// <summary>
        /// These 200 defaults stay in effect until a positive size is assigned, because the setters
        /// ignore zero and negative values.
        /// </summary>
        private double               carouselHeight = 200;
        private double               carouselWidth = 200;
        private CallToActionViewModel _callToActionViewModel;

        private int                  unreadMessageCount;
        private bool                 checkInIsLoading;
        /// <summary>
        /// Stays true until the first activity refresh finishes, success or failure. While true,
        /// the graphs show a loading state during the fetch.
        /// </summary>
        private bool                 _firstWeeklyAndMonthlyViewDataFetch = true;
        /// <summary>
        /// Lets the first club fetch skip the one-minute TaskLimiter check. It is cleared as soon
        /// as that fetch starts.
        /// </summary>
        private bool                 _firstClubDataFetch = true;
        /// <summary>
        /// Both loading flags are set before a fetch starts and cleared in its continuation. They
        /// stop a second fetch from starting while one is still running.
        /// </summary>
        private bool                 _isClubDataLoading = false;
        private bool                 _isWeeklyAndMonthlyViewDataLoading = false;
        /// <summary>
        /// One-slot gate that serializes RefreshWeeklyAndMonthlyViewDataAsync. OnAppear and
        /// activity-change events can both start a refresh, so a later run waits rather than
        /// interleaving SetUp calls on the graph view models.
        /// </summary>
        private readonly SemaphoreSlim _refreshActivitiesSemaphoreSlim = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Null means no club data yet. The ClubOccupancy getter turns that into 0.
        /// </summary>
        private int?                 _clubOccupancy;
        private string               _clubName;

        /// <summary>
        /// Stores the dependencies and subscribes to four events but creates no child view models.
        /// Those come from InitializeViewModels on the first OnAppear.
        /// </summary>
        public DashboardViewModel(DashboardPage page, IPFX galdalinService, IUserManager userManager, IFeatureAvailability featureAvailability, IAppInboxService appInboxService, IWatchService watchService, IAppConfiguration appConfiguration, IDeepLinkService deepLinkService, IDeviceService deviceService, IResourceService resourceService, IKeyboardHelperService keyboardHelperService, IPermissionService permissionService) : base(page)
        {
            CarouselItems = new SmartObservableCollection<ViewModelBase>();
            dashboardPage           = page;
            _galdalinService             = galdalinService;
            _userManager            = userManager;
            _featureAvailability    = featureAvailability;
            _appInboxService        = appInboxService;
            _watchService           = watchService;
            _appConfiguration       = appConfiguration;
            _deepLinkService        = deepLinkService;
            _deviceService          = deviceService;
            _resourceService        = resourceService;
            _keyboardHelperService  = keyboardHelperService;
            _permissionService      = permissionService;
            Title                   = "Dashboard";

            // These handlers can fire before the first OnAppear, while the child view models are
            // still null. Each handler path checks for that before using them.
            _galdalinService.ActivityDataChanged      += OnActivityDataChanged;
            _userManager.UserDetailsChanged      += UserManager_UserDetailsChanged;
            _galdalinService.ProfileDataChanged       += GALDALINServices_ProfileDataChanged;
            _appInboxService.AppInboxStateChanged+= OnAppInboxStateChanged;
        }
        
        public SmartObservableCollection<ViewModelBase>        CarouselItems { get; }
        private static readonly string                         OnAppearAnalyticsTrigger = "DashboardOnAppear";
        private static readonly string                         SwipeAnalyticsTrigger = "Swipe";
        private static readonly string                         StartupAnalyticsTrigger = "Startup";

        public CallToActionViewModel CallToActionViewModel
        {
            get => _callToActionViewModel;
            private set => SetProperty(ref _callToActionViewModel, value);
        }
        public Workouts.InboxMessagesTileViewModel InboxMessagesTileViewModel
        {
            get => _inboxMessagesTileViewModel; 
            set => SetProperty(ref _inboxMessagesTileViewModel, value);
        }
        public Workouts.QrCardTileViewModel QrCardTileViewModel
        {
            get => _qrCardTileViewModel;
            set => SetProperty(ref _qrCardTileViewModel, value);
        }
        public DashboardBarGraphViewModel      MonthlyDataViewModel { get; private set; }
        public WeeklyViewViewModel             WeeklyDataViewModel { get; private set; }
        public int                             CarouselPosition
        {
            get => carouselPosition;
            // Logs analytics on every assignment, even when the value is unchanged, because the
            // result of SetProperty is ignored. Only the very first assignment is tagged Startup.
            set
            {
                SetProperty(ref carouselPosition, value);
                if (carouselInitialSet)
                {
                    LogCarouselPositionSet(SwipeAnalyticsTrigger);
                }
                else
                {
                    LogCarouselPositionSet(StartupAnalyticsTrigger);
                    carouselInitialSet = true;
                }
            }
        }
        /// <summary>
        /// Position 0 maps to the weekly view and 1 to the monthly view. This matches the order
        /// InitializeViewModels puts them into CarouselItems, and any other index is logged as
        /// unknown.
        /// </summary>
        public void LogCarouselPositionSet(string trigger)
        {
            string positionName;
            switch (CarouselPosition)
            {
                case 0:
                positionName = "(1)WeeklyView"; break;
                case 1:
                positionName = "(2)MonthlyView"; break;
                default:
                positionName = "(N/A)UnknownView"; break;
            }
            AnalyticsProperties analyticsProperties = new AnalyticsProperties
            {
                { Analytics.PropertyKeys.Trigger,      trigger },
            };
            Analytics.Current.TrackEvent(Analytics.EventKeys.CarouselSetTo(positionName), analyticsProperties);
        }
        public double                          CarouselHeight
        {
            get => carouselHeight;
            set
            {
                // A value of 0 or below leaves the previous height, or the 200 default, in place.
                if (value > 0)
                {
                    SetProperty(ref carouselHeight, value);
                }
            }
        }
        public double                          CarouselWidth
        {
            get => carouselWidth;
            set
            {
                // Same rule as the height: a non-positive width is ignored.
                if (value > 0)
                {
                    SetProperty(ref carouselWidth, value);
                }
            }
        }
        
        /// <summary>
        /// Until a value is assigned, the getter re-reads the feature flag on every access.
        /// OnAppear and user-detail changes raise a change notification so bindings pick up a new
        /// flag value. Once assigned, the stored value wins for good.
        /// </summary>
        public bool                            ShowKeytagButton                   { get => _showKeytagButton ?? _featureAvailability.ShowKeytagButton.IsAvailable; set => SetProperty(ref _showKeytagButton, value); }
        private bool?                          _showKeytagButton;

        /// <summary>
        /// Raises a change on every assignment, even an unchanged one. ShowCheckInHandler also
        /// reads this value to refuse a second check-in while one is running.
        /// </summary>
        public bool CheckInIsLoading
        {
            get => checkInIsLoading;
            set
            {
                checkInIsLoading = value;
                OnPropertyChanged(nameof(CheckInIsLoading));
            }
        }


        private Color borderColor = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Global_Colors_PFPurple);
        public Color BorderColor
        {
            get => borderColor;
            set
            {
                SetProperty(ref borderColor, value);
            }
        }

        /// <summary>
        /// Previous activity list used by the tutorial check. It is null until the first refresh
        /// completes, so that first refresh can never trigger the tutorial scroll.
        /// </summary>
        private List<TrackedActivity> LastShownActivityHistory { get; set; }

        public int UnreadMessageCount
        {
            get => unreadMessageCount;
            set
            {
                // UnreadMessageCountVisible is re-announced only when the count actually changes,
                // for example 0 to 3.
                if (SetProperty(ref unreadMessageCount, value))
                {
                    OnPropertyChanged(nameof(UnreadMessageCountVisible));
                }
            }
        }
        
        public bool       UnreadMessageCountVisible 
            => UnreadMessageCount > 0;

        public int?       ClubOccupancy
        {
            // Returns 0 rather than null when no club has been loaded, or when the club reported
            // no occupancy.
            get => _clubOccupancy ?? 0;
            set => SetProperty(ref _clubOccupancy, value);
        }

        public string     ClubName
        {
            get => _clubName;
            set
            {
                if (SetProperty(ref _clubName, value))
                {
                    OnPropertyChanged(nameof(IsClubNameVisible));
                }
            }
        }

        /// <summary>
        /// Reads the field directly. The ClubName setter raises this property's change notification
        /// whenever the name changes.
        /// </summary>
        public bool       IsClubNameVisible => !string.IsNullOrEmpty(_clubName);

        #region Commands

        public ICommand ShowCheckInCommand => LazyCommandInitializer(() =>
        {
            return new ExtendedCommand(ShowCheckInHandler, this, $"{nameof(DashboardViewModel)}.ShowCheckIn", true);
        });

        /// <summary>
        /// A new Command is created on every read, unlike the lazily cached commands around it.
        /// </summary>
        public Command AppearingCommand => new Command(OnAppear);

        public ICommand GoToWorkoutsCommand => LazyCommandInitializer(() =>
        {
            return new ExtendedCommand(GoToWorkouts, this, $"{nameof(DashboardViewModel)}.{nameof(GoToWorkouts)}", true);
        });

        public ICommand OpenLeftSideMenuCommand => LazyCommandInitializer(() =>
        {
            return new ExtendedCommand(OpenLeftSideMenuHandler, this, true, true, true, null, "OpenLeftSideMenuCommand");
        });

        public ICommand OpenCrowdMeterCommand => LazyCommandInitializer(() =>
        {
            return new ExtendedCommand(OpenCrowdMeterPageHandler, this, true, true, true, null, "OpenCrowdMeterCommand");
        });
        #endregion

        #region Event Handlers

        /// <summary>
        /// Refreshes user details for the BLACK_CARD_GUEST program before choosing a check-in path,
        /// so membership and barcode state are current. It stops if the main page is no longer a
        /// HomePage on its first tab when the refresh returns, so nothing opens after the user has
        /// moved away. The finally block clears CheckInIsLoading on every exit.
        /// </summary>
        private async Task ShowCheckInHandler()
        {
            // Ignores taps while a check-in is already in progress.
            if (CheckInIsLoading)
            {
                return;
            }

            CheckInIsLoading = true;

            try
            {
                var marketingProgramTypeToRefresh = new List<MarketingProgramType> {MarketingProgramType.BLACK_CARD_GUEST};

                await _userManager.RefreshUserDetails(marketingProgramTypeToRefresh);

                if (!(App.Current.GetMainPage<HomePage>() is HomePage homePage) || homePage.CurrentTab != 0)
                {
                    return;
                }

                // When the questionnaire is due, the check-in itself is handed to the
                // questionnaire page as a callback instead of running now.
                if (_featureAvailability.ShowKeytagQuestionnaire.IsAvailable && KeyTagQuestionnaireViewModel.IsShowTimeHasCome())
                {
                    var pageToOpen = new KeyTagQuestionnairePage(() => CheckIn());
                    var navPage = new TransparentNavigationPage(pageToOpen);

                    await Page.Navigation.PushModalAsync(navPage);
                }
                else
                {
                    await this.CheckIn();
                }
            }
            finally
            {
                CheckInIsLoading = false;
            }
        }

        /// <summary>
        /// The new keytag flag sends every membership type to MainCheckInPage. Without it, the
        /// legacy flow branches by membership type.
        /// </summary>
        private async Task CheckIn()
        {
            if (_featureAvailability.EnableNewKeyTag.IsAvailable)
            {
                await this.PushPageAsync(new MainCheckInPage(false), true);
            }
            else
            {
                // This is legacy pathway
                await ExecuteLegacyCheckInFlow();
            }
        }

        private async Task ExecuteLegacyCheckInFlow()
        {
            // Membership types without a case here fall through with no navigation at all.
            switch (_userManager.UserMembershipType)
            {
                case UserMembershipType.BlackCard:
                case UserMembershipType.BlackCardClubTrial:
                    await this.PushPageAsync(new BCMemberBarcodePage(false), true);
                    break;
                case UserMembershipType.Peloton:
                case UserMembershipType.PremiumTrial:
                    await ExecuteWhiteCardMemberCheckInFlow();
                    break;
                case UserMembershipType.BlackCardGuest:
                    await BlackCardGuestKeytagNavigation();
                    break;
                case UserMembershipType.SuperAdmin:
                    await PushPageAsync(new KeytagClubTrialPage(), true);
                    break;
                case UserMembershipType.NonMember:
                    await NonMemberCheckInFlow();
                    break;
            }
        }

        /// <summary>
        /// Reached for Peloton and PremiumTrial members. Such a user who is also a guest with an
        /// unlocked barcode gets the guest unlocked page, with true as its second argument.
        /// Everyone else gets the generic CheckInPage.
        /// </summary>
        private async Task ExecuteWhiteCardMemberCheckInFlow()
        {
            if (_userManager.IsBlackCardGuest && _userManager.UserHasUnlockedBarcode)
            {
                var blackCardGuest = new BlackCardGuestModel
                {
                    GaldalinUserId = _userManager.UserDetails.User.GaldalinUserId,
                    Barcode   = _userManager.UserDetails.ProgramsSettings.FirstOrDefault()?.BlackCardGuestDetails?.AbcBarcode,
                    FirstName = _userManager.UserDetails.User.GivenName,
                    LastName  = _userManager.UserDetails.User.FamilyName
                };

                await PushPageAsync(new BCGuestUnlockedPage(blackCardGuest, true), true);
            }
            else
            {
                await PushPageAsync(new CheckInPage(false), true);
            }
        }
        
        /// <summary>
        /// Builds the same guest model as the white-card flow but passes false to
        /// BCGuestUnlockedPage. Without an unlocked barcode it shows the locked page.
        /// </summary>
        private async Task BlackCardGuestKeytagNavigation()
        {
            if (_userManager.UserHasUnlockedBarcode)
            {
                var blackCardGuest = new BlackCardGuestModel
                {
                    GaldalinUserId = _userManager.UserDetails.User.GaldalinUserId,
                    Barcode   = _userManager.UserDetails.ProgramsSettings.FirstOrDefault()?.BlackCardGuestDetails?.AbcBarcode,
                    FirstName = _userManager.UserDetails.User.GivenName,
                    LastName  = _userManager.UserDetails.User.FamilyName
                };

                await PushPageAsync(new BCGuestUnlockedPage(blackCardGuest, false), true);
            }
            else
            {
                await PushPageAsync(new BCGuestLockedPage(), true);
            }
        }

        private bool HasHomeClub
        {
            get
            {
                var homeClubId = _userManager.Membership?.GaldalinClubId ?? string.Empty;
                // The && binds tighter than the ||. So the result is true for a member whose home
                // club id is non-empty, or for any black-card guest whatever their club.
                return _userManager.IsMember && !string.IsNullOrEmpty(homeClubId) || _userManager.IsBlackCardGuest;
            }
        }

        public bool PreviewModeEnabled => TransparentNavigationPage.PreviewModeEnabled;

        /// <summary>
        /// Home-club users get their own club. Everyone else gets the club id set in
        /// CrowdMeterDefaultGaldalinClubId. A null result leaves the previous name and occupancy in
        /// place, and exceptions are only logged. The caller's continuation clears the loading flag
        /// in either case.
        /// </summary>
        private async Task LoadClub()
        {
            try
            {
                BffExtendedClub clubDetail;

                if (HasHomeClub)
                {
                    clubDetail = await _galdalinService.GetHomeClub(true);
                }
                else
                {
                    var clubId = _appConfiguration.Get(properties => properties.Settings.CrowdMeterDefaultGaldalinClubId);
                    clubDetail = await _galdalinService.GetClubInfo(clubId, true);
                }

                if (clubDetail != null)
                {
                    ClubName = clubDetail.Name;
                    ClubOccupancy = clubDetail.OccupancyPercentage;
                }
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
            }
        }

        private async Task OpenCrowdMeterPageHandler()
        {
            // A null club id is passed for home-club users. Others get the configured default id,
            // the same split LoadClub uses.
            if (HasHomeClub)
            {
                await PushPageAsync(new ClubCapacityPage(null), true);
            }
            else
            {
                var clubId = _appConfiguration.Get(properties => properties.Settings.CrowdMeterDefaultGaldalinClubId);
                await PushPageAsync(new ClubCapacityPage(clubId), true);
            }
        }

        private async Task NonMemberCheckInFlow()
        {
            ImageSource orangeTagImage = ImageResourceExtension.GetImageNamed("blocked-feature-tag.png");
            
            await PushPageAsync(new BlockedFeaturePage(orangeTagImage, false), true);
        }

        public override void OnPageCleanup()
        {
            base.OnPageCleanup();
            // Child cleanup is forwarded only for the call-to-action view model, and only if it
            // has been created.
            this.CallToActionViewModel?.OnPageCleanup();
        }
        
        private void GoToWorkouts()
        {
            DeepLinkUtilities.HandleDeepLink(new LinkIntent(LinkIntent.IntentTypes.WorkoutList));
        }

        private async Task OpenLeftSideMenuHandler()
        {
            await TryPushPageModalAsync(new TransparentNavigationPage(new LeftSideMenu()), true);
        }

        /// <summary>
        /// Runs on every appearance of the page. It re-announces flag-driven properties, builds
        /// child view models the first time, and starts the throttled club and activity fetches
        /// without awaiting them. It then sends the keytag to the watch and may show the
        /// app-tracking popup.
        /// </summary>
        private void OnAppear()
        {
            OnPropertyChanged(nameof(ShowKeytagButton));
            OnPropertyChanged(nameof(PreviewModeEnabled));

            if (_firstDashboardAppearing)
            {
                _firstDashboardAppearing = false;
                InitializeViewModels();

                // Neither the count request nor the inbox load is awaited. The count is assigned
                // when its task completes.
                _appInboxService.GetUnreadMessagesCountAsync().ContinueWith(task => UnreadMessageCount = task.Result);
                
                InboxMessagesTileViewModel?.LoadInboxMessages().DoNotAwait();
            }
            else
            {
                // On later appearances the current carousel position is logged again, with the
                // appear trigger.
                LogCarouselPositionSet(OnAppearAnalyticsTrigger);
            }

            // In case club info was already requested within the last minute we wouldn't load club info again.
            if (!_isClubDataLoading && (_firstClubDataFetch || TaskLimiter.CheckIfNotExecutedWithinTimeframe(
                LoadClubTaskId, TimeSpan.FromMinutes(1))))
            {
                TaskLimiter.SetExecutedToCurrentTime(LoadClubTaskId);
                _isClubDataLoading = true;
                LoadClub().ContinueWith(task => _isClubDataLoading = false);
                _firstClubDataFetch = false;
            }

            // In case WeeklyAndMonthlyViewData was already fetched within the last minute we wouldn't fetch it again because it is still fresh enough.
            if (!_isWeeklyAndMonthlyViewDataLoading && (_firstWeeklyAndMonthlyViewDataFetch || TaskLimiter.CheckIfNotExecutedWithinTimeframe(
                WeeklyAndMonthlyViewDataFetchTaskId, TimeSpan.FromMinutes(1))))
            {
                TaskLimiter.SetExecutedToCurrentTime(WeeklyAndMonthlyViewDataFetchTaskId);
                _isWeeklyAndMonthlyViewDataLoading = true;
                // The refresh itself clears _firstWeeklyAndMonthlyViewDataFetch in its finally
                // block, so this code does not touch it.
                RefreshWeeklyAndMonthlyViewDataAsync().ContinueWith(task => _isWeeklyAndMonthlyViewDataLoading = false);
            }
            
            SendDataToWatch();

            // The tracking permission service is resolved only when the feature flag is on, and
            // the popup appears only if that service says it is needed.
            if (_featureAvailability.EnableAppTrackingPrompt.IsAvailable)
            {
                var appTrackingPermission = Dependencies.Get<IAppTrackingPermission>();
                if (appTrackingPermission.NeedShowAppTrackingPopup())
                {
                    ShowAppTrackingPermissionPopup();
                }
            }
        }

        private void InitializeViewModels()
        {
            // Child view models receive this instance and the shared services. They must exist
            // before any activity refresh can do work.
            CallToActionViewModel         = new CallToActionViewModel(dashboardPage, this, _deviceService, _featureAvailability);
            WeeklyDataViewModel           = new WeeklyViewViewModel(dashboardPage, this, _galdalinService, _appConfiguration, _featureAvailability, _keyboardHelperService);
            MonthlyDataViewModel          = new DashboardBarGraphViewModel(dashboardPage, this, _galdalinService, _appConfiguration, _featureAvailability, _keyboardHelperService);
            InboxMessagesTileViewModel    = new Workouts.InboxMessagesTileViewModel(dashboardPage, this, _appConfiguration, _appInboxService);
            QrCardTileViewModel           = new Workouts.QrCardTileViewModel(dashboardPage, this, _deepLinkService, _galdalinService, _resourceService, _permissionService);

            // Weekly comes first and monthly second, matching the indexes LogCarouselPositionSet
            // maps to names.
            CarouselItems.Reset(new List<ViewModelBase> {WeeklyDataViewModel, MonthlyDataViewModel});
        }

        /// <summary>
        /// Compares activities by a key built from workout id and date. The result is true only
        /// when the new list holds a key missing from the old one. Equal references, a null on
        /// either side, or pure removals give false. Example: old {A@1}, new {A@1, B@2} gives true;
        /// old {A@1, B@2}, new {A@1} gives false.
        /// </summary>
        private bool WasDataAdded(List<TrackedActivity> oldList, List<TrackedActivity> newList)
        {
            if (oldList == newList)
            {
                return false;
            }

            if (oldList != null && newList != null)
            {
                var newActivityIds = newList.Select(activity => string.Format("{0} {1}", activity.GaldalinWorkoutId, activity.Date));
                var oldActivityIds = oldList.Select(activity => string.Format("{0} {1}", activity.GaldalinWorkoutId, activity.Date));
                return newActivityIds.Except(oldActivityIds).Any();
            }
            return false;
        }

        /// <summary>
        /// Does nothing until both graph view models exist. Otherwise the work runs on the thread
        /// pool behind the semaphore, and any failure is reported to analytics rather than
        /// rethrown.
        /// </summary>
        private async Task RefreshWeeklyAndMonthlyViewDataAsync()
        {
            if (WeeklyDataViewModel != null && MonthlyDataViewModel != null)
            {
                await Task.Run(async () =>
                {
                    try
                    {
                        await _refreshActivitiesSemaphoreSlim.WaitAsync();

                        // The loading indicator shows only on the first fetch. Later refreshes
                        // replace the data without it.
                        WeeklyDataViewModel.IsLoading = MonthlyDataViewModel.IsLoading = _firstWeeklyAndMonthlyViewDataFetch;

                        var today = DateTime.Today;
                        int daysInMonth = DateTime.DaysInMonth(today.Year, today.Month);

                        var beginningMonthDate = new DateTime(today.Year, today.Month, 1);
                        // End of month is the last millisecond of its final day. In a 30-day month
                        // that is day 30 at 23:59:59.999.
                        var endMonthDate = new DateTime(today.Year, today.Month, daysInMonth, 23, 59, 59, 999);
                        // Days back to the culture's first weekday are (7 + today - first) % 7,
                        // where the 7 keeps the value non-negative. With Monday first, a Sunday
                        // gives (7+0-1)%7 = 6 and a Wednesday gives (7+3-1)%7 = 2.
                        var beginningWeekDate = today.AddDays(-((7 + ((int)DateTime.Today.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)) % 7)).Date;

                        // we want to include all of the day from midnight to midnight
                        var endWeekDate = beginningWeekDate.AddDays(7d);  // .Date already set to midnight

                        // All three requests start before any await, so they run at the same time.
                        // If any one faults, WhenAll throws and the catch below handles it.
                        var activityHistoryForDashboardResponseTask = _galdalinService.GetActivityHistoryForDashboardAsync(
                            beginningMonthDate, endMonthDate, beginningWeekDate, endWeekDate);
                        var profileCloneTask = GetProfileAndCloneAsync();

                        var activitySummaryForWeekResponseTask = _galdalinService.GetActivitySummary(beginningWeekDate, endWeekDate);

                        await Task.WhenAll(activityHistoryForDashboardResponseTask, profileCloneTask,
                            activitySummaryForWeekResponseTask);

                        // The profile is a clone, or null when the profile response held no
                        // result.
                        MemberProfile memberProfile = profileCloneTask.Result;

                        var activityHistoryResponse = activityHistoryForDashboardResponseTask.Result;
                        // A missing response or result becomes null activity lists passed to SetUp
                        // rather than an exception.
                        ActivityHistoryForDashboard activityHistory = activityHistoryResponse?.Result;

                        WeeklyDataViewModel.SetUp(memberProfile, activityHistory?.WeeklyActivities,
                            activitySummaryForWeekResponseTask.Result);
                        MonthlyDataViewModel.SetUp(memberProfile, activityHistory?.MonthlyActivities, today,
                            daysInMonth);

                        ShowActivitiesTutorialPopupIfNeeded(activityHistory?.LatestActivities?.ToList());
                    }
                    catch (Exception fetchActivityException)
                    {
                        Analytics.Current.TrackException(fetchActivityException);
                    }
                    finally
                    {
                        // Clears both loading states and the first-fetch flag even after a
                        // failure, then frees the semaphore for the next refresh.
                        WeeklyDataViewModel.IsLoading = MonthlyDataViewModel.IsLoading = _firstWeeklyAndMonthlyViewDataFetch = false;
                        _refreshActivitiesSemaphoreSlim.Release();
                    }
                });
            }
        }

        /// <summary>
        /// Scrolls the page to position 2 only when no DashboardPage tutorial timestamp exists, an
        /// earlier list was stored, and new activities appeared. The latest list is always stored
        /// afterward. The scroll is marshalled to the main thread because this is called from the
        /// thread-pool refresh.
        /// </summary>
        private void ShowActivitiesTutorialPopupIfNeeded(List<TrackedActivity> lastFetchedActivityHistory)
        {
            if (!TutorialAttribute.GetLastTutorialDisplayTimestamp("DashboardPage").HasValue
                && LastShownActivityHistory != null
                && WasDataAdded(LastShownActivityHistory, lastFetchedActivityHistory))
            {
                if (Page is DashboardPage page)
                {
                    Device.BeginInvokeOnMainThread(async () => { await page.SetScrollViewPosition(2); });
                }
                LogCarouselPositionSet(SwipeAnalyticsTrigger);
            }

            LastShownActivityHistory = lastFetchedActivityHistory;
        }

        /// <summary>
        /// Each handled intent returns LinkHandled at once while the navigation it starts runs
        /// later on the main thread. Unhandled intents go to the base implementation.
        /// </summary>
        public override Task<bool> HandleLink(LinkIntent data)
        {
            if (data.IntentType == LinkIntent.IntentTypes.ManualChooseAClub)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await this.PopToRootAsync(false);
                    // With no membership the club chooser opens in no-home-club mode, otherwise in
                    // update mode.
                    var chooserMode = _userManager.Membership == null
                        ? ChooseAClubPage.ChooserMode.NoHomeClub
                        : ChooseAClubPage.ChooserMode.UpdateHomeClub;
                    await this.PushPageAsync(new ChooseAClubPage(chooserMode, false), true);
                });
                return LinkHandled;
            }
            else if (data.IntentType == LinkIntent.IntentTypes.HowAppWorks)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await this.PopToRootAsync(false);
                    if (Page is DashboardPage page)
                    {
                        await page.SetScrollViewPosition(2);
                    }
                });
                return LinkHandled;
            }
            else if (data.IntentType == LinkIntent.IntentTypes.MemberCheckIn)
            {
                // If the topmost modal page is a flow controller that handles the check-in link,
                // the link stops there. Its task is waited on synchronously through Result.
                if (Page.Navigation.ModalStack.Any() && 
                    (Page.Navigation.ModalStack.Last() as IFlowController)?.HandleLink(data).Result == true) return LinkHandled; 

                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Check-in starts only after the stack is popped to root and a further 30 ms
                    // have passed.
                    await this.PopToRootAsync(false, true);

                    await Task.Delay(30);
                    await CheckIn();
                });
                return LinkHandled;
            }

            return base.HandleLink(data);
        }

        /// <summary>
        /// Async void because it is an event handler. The count is updated from the event arguments
        /// first, then the inbox tile reloads if it exists.
        /// </summary>
        private async void OnAppInboxStateChanged(object sender, AppInboxStateChangedEventArgs args)
        {
            UnreadMessageCount = args.NewUnreadMessagesCount;

            if (InboxMessagesTileViewModel != null)
            {
                await InboxMessagesTileViewModel.LoadInboxMessages();
            }
        }
        
        /// <summary>
        /// A change in the membership's digital experience, including to or from null, signals a
        /// remote-config fetch and drops cached workouts. The keytag button and watch keytag are
        /// refreshed on every details change.
        /// </summary>
        private void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
        {
            var prevDigitalExperience = e.Previous?.GetMembership()?.DigitalExperience;
            var curDigitalExperience  = e.New?.GetMembership()?.DigitalExperience;

            if (prevDigitalExperience != curDigitalExperience)
            {
                // Fetch remote config to enable/disable feature flags based on new user type
                AppConfiguration.SendRemoteConfigReceivedEvent(FetchState.RemoteConfigFetching);
                _galdalinService.ClearCachedWorkouts();
            }
            
            OnPropertyChanged(nameof(ShowKeytagButton));

            SendDataToWatch();
        }

        #endregion

        #region Methods

        private void SendDataToWatch()
        {
            _watchService.SendKeytagToWatch();
        }
        /// <summary>
        /// Returns a clone of the profile result, or null when the response carries no result.
        /// </summary>
        private async Task<MemberProfile> GetProfileAndCloneAsync()
        {
            var resp = await _galdalinService.GetProfile(true);
            return resp.Result?.Clone();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Every activity change triggers a full refresh. The semaphore queues it behind any
        /// refresh already running.
        /// </summary>
        private async void OnActivityDataChanged(object sender, EventArgs e)
        {
            await RefreshWeeklyAndMonthlyViewDataAsync();
        }

        private void GALDALINServices_ProfileDataChanged(object sender, MemberProfile newMemberProfile)
        {
            // Before the first OnAppear both graph view models are null, so this profile update is
            // dropped. They pick up the profile on their first refresh instead.
            if (WeeklyDataViewModel != null && MonthlyDataViewModel != null)
            {
                // Inject new minutes goal instead of RefreshWeeklyAndMonthlyViewDataAsync() method because it will not take any effect
                // because of GALDALINServices._memberProfile field will be updated and actual only after it's event will be completely processed
                WeeklyDataViewModel.SetWeeklyMinutesGoal(newMemberProfile);
                MonthlyDataViewModel.SetMonthlyMinutesGoal(newMemberProfile);
            }
        }

        #endregion
    }
}
