/*
 * Hosts the signed-in app shell as a bottom-navigation page with Home, Perks, optional Workouts,
 * BlackCard and Refer tabs, and routes deep links to them. The constructor resolves services from
 * Dependencies, builds the tabs in LoadTabs and starts wearable sync and subscription checks on a
 * background task. HandleLink maps each LinkIntent type to a tab switch, a push onto a tab's
 * navigation stack or a modal page. Most of those branches go through PopAndNavigateToTab, which
 * queues popping all modals and selecting the tab on the main thread and reports success at once.
 * Modal pushes requested before the page first appears wait in _pendingPushPage until OnAppearing
 * replays them.
 */
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Forms.Messages;
using LORVINOR.Forms.Upgrade;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using static LORVINOR.Core.LinkIntent;
using System.Linq.Expressions;
using LORVINOR.Forms.Workouts.Main;
using PfLocalisedStrings = LORVINOR.Forms.Resources.Strings;
using LORVINOR.Core.Purchase;
using IntentTypes = LORVINOR.Core.LinkIntent.IntentTypes;

namespace LORVINOR.Forms
{
	public partial class HomePage : BottomNavPage, ICleanupable, IFlowController
	{
		// Tabbed pages
		private TransparentNavigationPage homeNavPage;
		/// <summary>
		/// One navigation stack per tab, created in LoadTabs. workoutsNavPage stays null when the
		/// Workouts tab feature is off, and SwitchTabPage then asserts instead of switching.
		/// </summary>
		private TransparentNavigationPage perksNavPage;
		private TransparentNavigationPage workoutsNavPage;
		private TransparentNavigationPage blackCardNavPage;
		private TransparentNavigationPage referNavPage;

		// Injected services
        private IPFX _galdalinService;
        private IUserManager _userManager;
        private IInAppPurchaseService _inAppPurchaseService;
        private IInClubJoinHelper _inClubJoin;
        private IFeatureAvailability _featureAvailability;
		private IKeyboardHelperService _keyboardHelperService;
        private readonly IMembershipUpgradeHandler _membershipUpgradeHandler;

        /// <summary>
        /// Mirrors the EnableBlackCardGuest flag. LoadTabs reads it to choose the BlackCard page,
        /// and OnAppearing and remote config refreshes re-read it.
        /// </summary>
        private bool isEnableGuest;
        /// <summary>
        /// Set when OnAppearing runs. Until then PushPageModalAsync stores the page in
        /// _pendingPushPage instead of pushing it.
        /// </summary>
        public bool _pageActuallyAppeared;
		/// <summary>
		/// Holds at most one deferred modal page, so a second deferred push before the page appears
		/// replaces the first. OnAppearing pushes it and then clears it.
		/// </summary>
		private Page _pendingPushPage;

		/// <summary>
		/// Tab identifiers used by NavigateToTab and CurrentTab. CurrentTab reports Unknown when
		/// the selected page is none of the five tab stacks, and NavigateToTab treats Unknown as
		/// unsupported.
		/// </summary>
		public enum Tabs
        {
            Home,
            Perks,
            Workouts,
            BlackCard,
            Refer,
            Unknown
        }

        /// <summary>
        /// The dashboard root of the Home tab, kept so that deep links and tab re-taps can call
        /// into it directly.
        /// </summary>
        public DashboardPage Dashboard { get; private set; }

        public HomePage()
        {
            // Services are resolved before InitializeComponent and LoadTabs because LoadTabs reads
            // _featureAvailability to decide which tabs exist.
            _galdalinService = Dependencies.GALDALINServices;
            _userManager = Dependencies.UserManager;
            _inAppPurchaseService = Dependencies.InAppPurchaseService;
            _inClubJoin = Dependencies.InClubJoin;
            _featureAvailability = Dependencies.FeatureAvailability;
            _keyboardHelperService = Dependencies.KeyboardHelperService;
            _membershipUpgradeHandler = Dependencies.Get<IMembershipUpgradeHandler>();

            InitializeComponent();

            LoadTabs();

            // Runs inbox, badge, wearable and subscription setup on the thread pool without
            // awaiting, so construction returns before any of it finishes. ShowPaymentUserInfoPage
            // marshals its push back to the main thread for this reason.
            Task.Run(AfterLoginInitializationAsync);
        }

        /// <summary>
        /// Makes sure a wearables service exists and hooks the lost-permission notification. It
        /// then checks permissions, pulls remote data and updates workouts, in that order. Any
        /// exception is logged and tracked but not rethrown, so a wearable failure does not make
        /// the Task.WhenAll in AfterLoginInitializationAsync throw.
        /// </summary>
        private async Task ExternalIntegrationSync()
        {
            try
            {
                IWearablesService wearablesService;

                // On first use the service is created, registered as an instance and initialized
                // once. Later calls reuse the registered instance and skip initialization.
                if (!Dependencies.CanResolve<IWearablesService>())
                {
                    wearablesService = new WearablesService(Dependencies.GALDALINServices);
                    Dependencies.Register<IWearablesService, WearablesService>(wearablesService as WearablesService);

                    await Dependencies.WearableInitializer.Initialize(wearablesService);
                }
                else
                {
                    wearablesService = Dependencies.WearablesService;
                }

                // The callback only schedules a local notification, and it is attached only when
                // notification permission is granted. Otherwise, losing wearable permissions
                // produces no notification from here.
                bool isPermitted = await Dependencies.NotificationService.GetPermission();
                if (isPermitted)
                {
                    wearablesService.lostPermissionsCallback = WearablesServiceLostPermissionsCallback;
                }

                await wearablesService.VerifyPermissions();
                await wearablesService.SyncRemoteDataAsync();
                await wearablesService.UpdateWorkoutsAsync();
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
                Analytics.Current.TrackException(e);
            }
        }

        /// <summary>
        /// Schedules a local notification one second from now, in UTC, telling the user a wearable
        /// lost its permissions. The notification id is the hash of the key's name, so the same key
        /// always yields the same id. Keys other than HealthKit and FitBit return without
        /// scheduling anything.
        /// </summary>
        private void WearablesServiceLostPermissionsCallback(WearableKey key)
        {
            DateTime scheduleTime = DateTime.Now.AddSeconds(1d).ToUniversalTime();
            string body;
            switch (key)
            {
                case WearableKey.HealthKit:
                    body = PfLocalisedStrings.Wearables_LostConnectionNotification_HealthKit;
                    break;
                case WearableKey.FitBit:
                    body = PfLocalisedStrings.Wearables_LostConnectionNotification_Fitbit;
                    break;
				default:
					return;
            }

            Dependencies.NotificationService.ScheduleNotification(scheduleTime, key.ToString().GetHashCode(), scheduleTime.ToString(CultureInfo.InvariantCulture), PfLocalisedStrings.Wearables_LostConnectionNotification_Title, body);
        }

        /// <summary>
        /// Decides whether to restore a store subscription or go straight to the user-info check.
        /// The subscription configuration is fetched only on Android with
        /// AutoConfirmSubscriptionFlowOnStart on. When that fetch returns a result, the first
        /// configuration's store id is used to restore purchases and HandlePaymentResponse takes
        /// over, so ShowPaymentUserInfoPage is not called here. In every other case, including a
        /// null result, ShowPaymentUserInfoPage runs directly.
        /// </summary>
        private async Task CheckSubscription()
        {
            var needShowPaymentPage = true;

			if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android && _featureAvailability.AutoConfirmSubscriptionFlowOnStart.IsAvailable)
			{
                GALDALINServicesResponse<ObservableCollection<SubscriptionConfiguration>> subscriptionResponse = await _galdalinService.GetSubscriptionConfigurationsAsync();
                if (subscriptionResponse.Result != null)
                {
                    needShowPaymentPage = false;
                    var configuration = subscriptionResponse.Result.FirstOrDefault();
                    var subscriptionId = Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS ? configuration.AppleSubscriptionId : configuration.GoogleSubscriptionId;
                    await _inAppPurchaseService.RestorePurchases(subscriptionId, HandlePaymentResponse);
                }
            }

			if (needShowPaymentPage)
            {
                await ShowPaymentUserInfoPage();
            }
        }

        /// <summary>
        /// Callback for RestorePurchases. For RequestSucceeded and RestorePurchaseError, the
        /// subscription is synced with GALDALIN and user details are refreshed before the sync
        /// result is inspected. A sync error or a pending status is logged and tracked, and returns
        /// early without the user-info check. A completed sync raises the remote config event and
        /// the join-success handling, then falls through to ShowPaymentUserInfoPage. Any other
        /// purchase state skips the sync and goes straight to the user-info check.
        /// </summary>
        private async void HandlePaymentResponse(PurchaseState state, AbstractBffSubscription subscription)
        {
            if (state == PurchaseState.RequestSucceeded || state == PurchaseState.RestorePurchaseError)
            {
                var subscriptionSyncResponse =
                    await _galdalinService.SyncSubscriptionAsync(subscription);
				await _userManager.RefreshUserDetails();

				if (subscriptionSyncResponse.Error != null)
                {
                    Logger.Current.Error(subscriptionSyncResponse.Error);
                    Analytics.Current.TrackException(subscriptionSyncResponse.Error);
                    return;
                }
                else if (subscriptionSyncResponse.Result.SubscriptionStatus == BffDigitalMembershipCreatedResponseSubscriptionStatus.StatusPending)
                {
                    var error = new Exception($"SubscriptionStatus is {subscriptionSyncResponse.Result.SubscriptionStatus}");
                    Logger.Current.Error(error);
                    Analytics.Current.TrackException(error);
                    return;
                }
                else
                {
                    AppConfiguration.SendRemoteConfigReceivedEvent(FetchState.RefreshFinished);
                    OnDigitalMembershipJoinSuccess();
                }
            }
            await ShowPaymentUserInfoPage();
        }

        /// <summary>
        /// Tracks the join with the digital experience as BaseMembership, or an empty string when
        /// there is none. It then clears cached workouts, so later reads do not use workouts cached
        /// before the join, and raises the purchase app event.
        /// </summary>
        private void OnDigitalMembershipJoinSuccess()
        {
            Analytics.Current.TrackEvent(Analytics.EventKeys.DigitalMembershipJoin, new AnalyticsProperties
            {
                {
                    Analytics.PropertyKeys.BaseMembership,
                    _userManager.Membership?.DigitalExperience != null
                    ? _userManager.Membership.DigitalExperience.ToString()
                    : string.Empty
                }
            });
            _galdalinService.ClearCachedWorkouts();
            Dependencies.AppEvents.PurchasesDigitalMembership();
        }

        /// <summary>
        /// Acts only when the user manager says user info is required. It waits one second, then
        /// pushes the payment user-info page onto the Home tab stack on the main thread, because
        /// the caller may be running on a thread-pool task started from the constructor.
        /// </summary>
        private async Task ShowPaymentUserInfoPage()
        {
            if (_userManager?.UserInfoRequired ?? false)
            {
                await Task.Delay(TimeSpan.FromSeconds(1));

				await Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(async () =>
				{
					await this.homeNavPage?.PushAsync(new PaymentUserInfoPage());
                });
            }
        }

        /// <summary>
        /// Wraps a page in a tab navigation stack with icon, automation id, title and badge, and
        /// adds it to Children. A negative or out-of-range insertionIndex appends; any other index
        /// inserts at that position. With three tabs, index 5 appends as the fourth tab, while
        /// index 1 inserts before the current second tab.
        /// </summary>
        private TransparentNavigationPage CreateTabForPage(ContentPageBase page, string iconId, string automationId, string title, int insertionIndex = -1, bool hasActiveNotification = false)
        {
            var navPage = new TransparentNavigationPage(page)
            {
                IconImageSource = iconId,
                AutomationId = automationId,
                Title = title,
                HasNotificationBadge = hasActiveNotification
            };

            if (insertionIndex < 0 || insertionIndex > Children.Count)
            {
                Children.Add(navPage);
            }
            else
            {
                Children.Insert(insertionIndex, navPage);
            }

            return navPage;
        }

        /// <summary>
        /// Builds the tabs in display order: Home, Perks, Workouts when ShowWorkoutsTab is on,
        /// BlackCard and Refer, with a profiler checkpoint after each. Because tabs are appended,
        /// turning Workouts off shifts BlackCard and Refer one position left and leaves
        /// workoutsNavPage null.
        /// </summary>
        private void LoadTabs()
        {
            var performanceCheckpointName = "HomePageInit";
            PerformanceProfiler.Start(performanceCheckpointName);

            // Home Tab.
            var dashboardPage = new DashboardPage();
            homeNavPage = CreateTabForPage(dashboardPage, "bottom_bar_home", "NavHome", PfLocalisedStrings.Home);
            Dashboard = dashboardPage;
            PerformanceProfiler.Checkpoint(performanceCheckpointName, "Loaded Dashboard");

            // Perks Tab.
            var perksPage = new PFPerksPage();
            perksNavPage = CreateTabForPage(perksPage, "bottom_bar_perks", "NavPerks", PfLocalisedStrings.Perks);
            PerformanceProfiler.Checkpoint(performanceCheckpointName, "Loaded Perks");

            // Workouts Tab.
            if (_featureAvailability.ShowWorkoutsTab.IsAvailable)
            {
                // NewWorkoutsMainPage is used when ShowNewWorkoutsMainPage is on, otherwise
                // WorkoutsMainPage. The cast gives both branches the common ContentPageBase type.
                var workoutsPage = !_featureAvailability.ShowNewWorkoutsMainPage.IsAvailable
                    ? (ContentPageBase)new WorkoutsMainPage()
                    : new NewWorkoutsMainPage();
                workoutsNavPage = CreateTabForPage(workoutsPage, "bottom_bar_workouts", "NavPredefinedWorkouts", PfLocalisedStrings.WorkoutsText);
                PerformanceProfiler.Checkpoint(performanceCheckpointName, "Loaded Workouts");
            }

            // BlackCard Tab.
            isEnableGuest = _featureAvailability.EnableBlackCardGuest.IsAvailable;
            // Non-members, and anyone when guest mode is on, get the guest list page. Only members
            // with guest mode off get BCDisabledFFPage.
            var blackCardPage = !Dependencies.UserManager.IsMember || isEnableGuest ? (ContentPageBase)new BCMemberGuestsListPage { IsTabPage = true } : new BCDisabledFFPage();
            blackCardNavPage = CreateTabForPage(blackCardPage, "bottom_bar_blackcard", "NavBlackCard", PfLocalisedStrings.BlackCardText);
            PerformanceProfiler.Checkpoint(performanceCheckpointName, "Loaded BlackCard");

            // Refer tab
            var referPage = new ReferAFriend.ReferAFriendPage();
            // The badge shows only when there is an active promotion and promotions are shown.
            referNavPage = CreateTabForPage(referPage, "bottom_bar_refer", "NavRefer", PfLocalisedStrings.Refer, hasActiveNotification: _featureAvailability.HasActivePromotion.IsAvailable && _featureAvailability.ShowPromotions.IsAvailable);
            PerformanceProfiler.Checkpoint(performanceCheckpointName, "Loaded Refer");
        }

        /// <summary>
        /// Each appearance re-reads the guest flag, validates resources, starts the migration
        /// cleanup without awaiting, runs the in-club join check and, when enabled, shows in-app
        /// messages. The appeared flag is set before replaying a deferred modal push, so the replay
        /// goes through PushPageModalAsync instead of being deferred again.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            AppConfiguration.RemoteConfigFetchCompleted += OnRemoteConfigFetchCompleted;
            isEnableGuest = _featureAvailability.EnableBlackCardGuest.IsAvailable;

            _pageActuallyAppeared = true;
            ResourceHelper.ValidateResources();
            MigratePage.BurnTheMigrationWizard().DoNotAwait();
            ExecuteInClubJoinFlow();
            if (_featureAvailability.EnableInAppMessages.IsAvailable)
            {
                Dependencies.SalesforceService.ShowInAppMessage();
            }

            if (_pendingPushPage != null)
            {
                await PushPageModalAsync(_pendingPushPage);
                _pendingPushPage = null;
            }
        }

        /// <summary>
        /// Refreshes the cached guest flag only when a remote config fetch reports RefreshFinished.
        /// Other event args and states are ignored.
        /// </summary>
        private void OnRemoteConfigFetchCompleted(object sender, EventArgs e)
        {
            if (e is RemoteConfigReceivedEventEventArgs eventArgs)
            {
                if (eventArgs.State == FetchState.RefreshFinished)
                {
                    isEnableGuest = _featureAvailability.EnableBlackCardGuest.IsAvailable;
                }
            }
        }

        /// <summary>
        /// Selects the tab and syncs tab bar visibility with what GetHideBottomBar reports for the
        /// top page of that tab's stack, toggling only when they differ. A null page, such as the
        /// Workouts tab when it was not created, asserts instead. Works synchronously and returns a
        /// completed task.
        /// </summary>
        private Task SwitchTabPage(TransparentNavigationPage page, string tabName)
        {
            if (page != null)
            {
                CurrentPage = page;
                if (IsTabBarHidden != GetHideBottomBar(page.CurrentPage))
                {
                    ToggleTabBarVisibility(!IsTabBarHidden);
                }

                SelectedItem = page;
            }
            else
            {
                PFAssert.Fail($"Tried navigating to '{tabName}' tab, but tab is not initialized.");
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Maps the selected page back to a tab by reference comparison, checked in tab order. Any
        /// page that is not one of the stored tab stacks gives Unknown.
        /// </summary>
        public Tabs CurrentTab
        {
            get
            {
                if (CurrentPage == homeNavPage)
                {
                    return Tabs.Home;
                }

                if (CurrentPage == perksNavPage)
                {
                    return Tabs.Perks;
                }

                if (CurrentPage == workoutsNavPage)
                {
                    return Tabs.Workouts;
                }

                if (CurrentPage == blackCardNavPage)
                {
                    return Tabs.BlackCard;
                }

                if (CurrentPage == referNavPage)
                {
                    return Tabs.Refer;
                }

                return Tabs.Unknown;
            }
        }

        /// <summary>
        /// Logs, then switches by tab. Unknown, or any value outside the five tabs, fails an
        /// assertion and completes without switching.
        /// </summary>
        public Task NavigateToTab(Tabs tab)
        {
            Logger.Current.Trace($"NavigateToTab {tab}");
            switch (tab)
            {
                case Tabs.Home:
                    return SwitchTabPage(homeNavPage, "Home");
                case Tabs.Perks:
                    return SwitchTabPage(perksNavPage, "Perks");
                case Tabs.Workouts:
                    return SwitchTabPage(workoutsNavPage, "Workouts");
                case Tabs.BlackCard:
                    return SwitchTabPage(blackCardNavPage, "BlackCard");
                case Tabs.Refer:
                    return SwitchTabPage(referNavPage, "Refer");
                default:
                    PFAssert.Fail("Navigation to desired tab not yet supported.");
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Lets each tab stack release its pages through CleanupPage.
        /// </summary>
        public void Cleanup()
        {
            foreach (var child in Children)
            {
                child.CleanupPage();
            }
        }

        /// <summary>
        /// Pops one page at a time until the modal stack is empty, and calls Cleanup on each popped
        /// page that implements ICleanupable; other pages are popped without cleanup. With an empty
        /// stack it returns at once.
        /// </summary>
        public async Task PopModals(bool animated = true)
        {
            while (Navigation.ModalStack.Count > 0)
            {
                if (await Navigation.PopModalAsync(animated) is ICleanupable poppedPage)
                {
                    poppedPage.Cleanup();
                }
            }
        }

        /// <summary>
        /// Defers to the selected tab when it is an IFlowController. Otherwise links are not
        /// blocked.
        /// </summary>
        public bool BlockLink()
        {
            return CurrentPage is IFlowController flowController && flowController.BlockLink();
        }

        /// <summary>
        /// Routes a deep link. While user info is still required, every link is refused with false.
        /// Most branches return true as soon as the work is queued or started, not when navigation
        /// ends. For branches that pass homeNavPage.PushAsync or workoutsNavPage.PushAsync to
        /// PopAndNavigateToTab, the push starts while the argument is evaluated, before the queued
        /// modal pop and tab switch; the queued action only awaits it.
        /// </summary>
        public Task<bool> HandleLink(LinkIntent data)
        {
            if (Dependencies.UserManager?.UserInfoRequired ?? false)
            {
                return Task.FromResult(false);
            }

			switch (data.IntentType)
			{
                case IntentTypes.WorkoutQuiz:
                    return PopAndNavigateToTab(Tabs.Workouts, workoutsNavPage.PushAsync(new LiveWorkouts.LiveWorkoutsPage()));
                case IntentTypes.Tour:
                    return PopAndNavigateToTab(Tabs.Home, Dashboard.HandleLink(data));
                case IntentTypes.ViewWorkouts:
                    return NavigateToWorkouts(data);
                case IntentTypes.LogAnActivity:
                    return PopAndNavigateToTab(Tabs.Workouts,
                        workoutsNavPage.PushAsync(_featureAvailability.NewActivityTrack.IsAvailable
                            ? new ActivityLogListPage(_keyboardHelperService)
                            : (Page)new ActivityListPage()));
                case IntentTypes.SetGoalsAssessment:
                    // The Workouts tab root must implement IFlowController here. The link is
                    // passed to it while the tab switch is queued.
                    return PopAndNavigateToTab(Tabs.Workouts, ((IFlowController)workoutsNavPage.RootPage).HandleLink(data));
                case IntentTypes.PredefinedWorkouts:
                    return PopAndNavigateToTab(Tabs.Workouts,
                        workoutsNavPage.PushAsync(new PredefinedWorkoutsCardPage()));
                case IntentTypes.StartClubTour:
                    return PlayClubTour();
                case IntentTypes.FindAClub:
                    return PopAndNavigateToTab(Tabs.Home, homeNavPage.PushAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.MemberViewClubs)));
                case IntentTypes.ClubFinderFlow:
					// Pushes the join-flow club chooser onto the selected tab's stack, without
					// popping modals or changing tab.
					return PushFromCurrentPageIfPosible(new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow));
                case IntentTypes.EnrollNow:
                    {
                        // The scroll to position 2 is requested right away and not awaited, so it
                        // does not wait for the queued pop and tab switch.
                        var popTask = PopAndNavigateToTab(Tabs.Home);
                        Dashboard.SetScrollViewPosition(2).DoNotAwait();
                        return popTask;
                    }
                case IntentTypes.MemberAccess:
                    return LinkMember();
                case IntentTypes.ReferAMemberPage:
                    return this.ReferAFriend();
                case IntentTypes.UpgradeMembership:
                    return UpgradeMembership(data);
                case IntentTypes.InboxMessages:
                    return PopAndNavigateToTab(Tabs.Home, homeNavPage.PushAsync(new InboxMessagesPage()));
                case IntentTypes.ExternalWeb:
                    // The browser launch is not awaited, so true is returned before the browser
                    // opens.
                    Browser.OpenAsync(data.Link, BrowserLaunchMode.SystemPreferred);
                    return Task.FromResult(true);
                case IntentTypes.BlackCard:
                    return PopAndNavigateToTab(Tabs.BlackCard);
                case IntentTypes.PerkCategory:
                    return PopAndNavigateToTab(Tabs.Perks);
                case IntentTypes.FullScreenVideo:
                    return NavigateToFullScreenVideo(data);
                case IntentTypes.ClubOccupancy:
                    return PopAndNavigateToTab(Tabs.Home, _featureAvailability.ShowClubCapacityIndicator.IsAvailable ?
                        homeNavPage.PushAsync(new ClubCapacityPage(null))
                        : homeNavPage.PushAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.MemberViewClubs)));
                case IntentTypes.PaymentUserInfo:
                    return PopAndNavigateToTab(Tabs.Home, homeNavPage.PushAsync(new PaymentUserInfoPage()));
                case IntentTypes.PfMembership:
                    return NavigateToDigitalMembership(data);
                case IntentTypes.LiveWorkouts:
                    return NavigateToLiveWorkouts();
                case IntentTypes.Vod:
                    // Without the premium content page, the link is dispatched again as a
                    // PfMembership intent through DeepLinkUtilities.
                    if (_featureAvailability.ShowPremiumContentPage.IsAvailable)
                    {
                        return PopAndNavigateToTab(Tabs.Workouts, workoutsNavPage.PushAsync(new NewPremiumContentPage()));
                    }

                    DeepLinkUtilities.HandleDeepLink(new LinkIntent(IntentTypes.PfMembership));
                    return Task.FromResult(true);
                case IntentTypes.OnDemandWorkouts:
                    return NavigateToOnDemandWorkouts();
                case IntentTypes.SignIn:
                    return PopAndNavigateToTab(Tabs.Home, homeNavPage.PushAsync(new LoginSelectionPage()));
                case IntentTypes.BinARecord:
                    return NavigateToYouTubeVideo(data);
                case IntentTypes.MemberPerksInGratitude:
                    // Switches to Home and records the join flow as done, so ExecuteInClubJoinFlow
                    // will not show it again. It then pushes the club chooser; the returned task
                    // is that of ShowInClubJoinFlow.
                    PopAndNavigateToTab(Tabs.Home);
                    _inClubJoin.SaveClubJoinState(true);
                    return ShowInClubJoinFlow();
                case IntentTypes.MyGoals:
                    return PopAndNavigateToTab(Tabs.Home, homeNavPage.PushAsync(new BookASessionPage()));
                case IntentTypes.GetToKnowLibrary:
                    return PopAndNavigateToTab(Tabs.Workouts, workoutsNavPage.PushAsync(new GetToKnowLibraryPage()));
                // Unmatched intent types land on the Home tab with modals popped.
                default:
                    return PopAndNavigateToTab(Tabs.Home);
            }
        }

        /// <summary>
        /// Shows the in-club join chooser the first time only. The state is saved as executed
        /// whether or not the flow was shown, so later appearances skip it. ShowInClubJoinFlow is
        /// started but not awaited.
        /// </summary>
        private void ExecuteInClubJoinFlow()
        {
            if (!_inClubJoin.IsJoinFlowExecuted())
            {
                ShowInClubJoinFlow();
            }
            _inClubJoin.SaveClubJoinState(true);
        }

        /// <summary>
        /// Members get the chooser mode for visiting a club on join, and non-members the mode for
        /// visiting without a membership. Both push onto the Home stack with in-club assistance
        /// set, and the method always yields true.
        /// </summary>
        private async Task<bool> ShowInClubJoinFlow()
        {
            var clubJoin = Dependencies.UserManager.IsMember
                ? ChooseAClubPage.ChooserMode.FindAClubToVisitOnClubJoin
                : ChooseAClubPage.ChooserMode.FindAClubToVisitWithoutMembershipOnClubJoin;
            await homeNavPage.PushAsync(new ChooseAClubPage(clubJoin, isInClubAssistanceJoin: true));
            return true;
        }

        /// <summary>
        /// Plays the configured club tour video modally. Without Internet access an error popup is
        /// shown. With access, nothing happens when ClubTourUrl is empty or when the selected tab's
        /// top page has no ViewModelBase binding context. Returns true in every case.
        /// </summary>
        private async Task<bool> PlayClubTour()
        {
            var networkAccess = Connectivity.NetworkAccess;
			if (networkAccess == NetworkAccess.Internet)
            {
                var clubTourUrl = AppConfiguration.Current.Get(x => x.Settings.ClubTourUrl);
                if (!string.IsNullOrEmpty(clubTourUrl))
                {
                    // Play video
                    if (CurrentPage?.GetCurrentPage()?.BindingContext is ViewModelBase)
                    {
                        var videoPage = new TransparentNavigationPage(new FullscreenVideoPage(VideoSource.FromUri(clubTourUrl), Orientation.AllButUpsideDown, "ClubTour"));
                        await PushPageModalAsync(videoPage);
                    }
                }
            }
			else
            {
                await ShowInternetConnectionError();
            }
            return true;
        }

        /// <summary>
        /// Before OnAppearing has run, the page is stored for later and the method returns.
        /// Afterwards, the push goes through the view model of the top page of the selected tab,
        /// and is skipped when that binding context is not a ViewModelBase.
        /// </summary>
        private async Task PushPageModalAsync(Page page)
        {
            if (!_pageActuallyAppeared)
            {
                _pendingPushPage = page;
                return;
            }

            if (CurrentPage?.GetCurrentPage()?.BindingContext is ViewModelBase viewModelBase)
            {
                await viewModelBase.PushPageModalAsync(page);
            }
        }

        /// <summary>
        /// Shows the lost-internet popup with a single OK button. IgnoreClickOutside keeps it open
        /// until the button is used, and the returned task is that of ShowAsync.
        /// </summary>
        private Task ShowInternetConnectionError()
        {
            CustomControls.PopupOptionModel popupOptionModel = new CustomControls.PopupOptionModel
            {
                Title = PfLocalisedStrings.General_NotAvailable_Title,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.wifi_white.svg",
                PrimaryButtonText = PfLocalisedStrings.General_OkText,
                BackgroundIconColor = new Color?(ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple)),
                IgnoreClickOutside = true
            };

            CustomControls.ExtendedConfirmationPopup confirmationDialog =
                new CustomControls.ExtendedConfirmationPopup(PfLocalisedStrings.General_Error_LostInternet, popupOptionModel);

            return confirmationDialog.ShowAsync();
        }

        /// <summary>
        /// When the selected tab is a navigation stack, the page is pushed onto it without
        /// awaiting. Otherwise the Workouts tab is selected and the page is pushed there. Always
        /// yields true.
        /// </summary>
        private async Task<bool> PushFromCurrentPageIfPosible(Page page)
        {
            if (CurrentPage is TransparentNavigationPage transparentNavigationPage)
            {
                transparentNavigationPage.PushAsync(page);
            }
            else
            {
                // PopAndNavigateToTab only queues its pop and tab switch, so awaiting it does not
                // wait for them to finish before the push.
                await PopAndNavigateToTab(Tabs.Workouts);
                await workoutsNavPage.PushAsync(page);
            }

            return true;
        }


        /// <summary>
        /// Plays a YouTube video modally. A video_id parameter takes priority. Without it, a
        /// remote_config_schedule parameter names a remote config value holding a JSON list of
        /// dated entries. The entry whose Date equals today, written as two-digit day, two-digit
        /// month and four-digit year separated by dots, is chosen; if none matches, the last entry
        /// is used. With no id found, including an empty list, nothing is pushed, and true is
        /// returned either way.
        /// </summary>
        private Task<bool> NavigateToYouTubeVideo(LinkIntent data)
        {
            string videoTitle = string.Empty;
            string videoId = string.Empty;

            // A failed TryGetValue sets videoId to null, which the IsNullOrEmpty check below
            // handles.
            if (!data.Parameters.TryGetValue("video_id", out videoId))
            {
                // Make default behavior from calendar 
                if (data.Parameters.TryGetValue("remote_config_schedule", out string remoteConfigKey))
                {
                    var configured = AppConfiguration.Current.GetPropertyValue(remoteConfigKey);
                    // Proceeds only when the first tuple item is true and the second is a string,
                    // which is then parsed as the schedule list.
                    if (configured.Item1 && configured.Item2 is string json)
                    {
                        var list =
                            Newtonsoft.Json.JsonConvert.DeserializeObject<List<YouTubeVideoScheduleDTO>>(json);
                        if (list != null)
                        {
                            var schedule = list.FirstOrDefault(s =>
                                s.Date.Equals(DateTime.Now.ToString("dd.MM.yyyy")));
                            videoId = schedule == null ? list.LastOrDefault()?.VideoId : schedule.VideoId;
                            videoTitle = schedule == null ? list.LastOrDefault()?.VideoTitle : schedule.VideoTitle;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(videoId))
            {
                // The push is queued on the main thread and not awaited, so the returned task
                // completes before the player appears.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await PushPageModalAsync(new YouTubeStreamingPlayerPage(videoId, videoTitle));
                });

            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Pushes a full-screen player for the url parameter; a missing url does nothing. Always
        /// yields true.
        /// </summary>
        private async Task<bool> NavigateToFullScreenVideo(LinkIntent data)
        {
            if (data.Parameters.TryGetValue("url", out string url))
            {
                await PushPageModalAsync(new FullscreenVideoPage(VideoSource.FromUri(url), Orientation.AllButUpsideDown, "fullScreenVideoDeepLink"));
            }
            return true;
        }

        /// <summary>
        /// When the selected tab's top page is NewPremiumContentPage, live workouts are pushed onto
        /// the Workouts stack directly, keeping the premium page beneath. Otherwise modals are
        /// popped, Workouts is selected and the page is pushed.
        /// </summary>
        private async Task<bool> NavigateToLiveWorkouts()
        {
			if (CurrentPage.GetCurrentPage() is NewPremiumContentPage)
            {
                await workoutsNavPage.PushAsync(new LiveWorkouts.LiveWorkoutsPage());
            }
            else
            {
                await PopAndNavigateToTab(Tabs.Workouts);
                await workoutsNavPage.PushAsync(new LiveWorkouts.LiveWorkoutsPage());
            }

            return true;
        }

        /// <summary>
        /// Queues work on the main thread: pop modals without animation, select Workouts, push a
        /// WorkoutVideosPage and hand it the link. Returns true at once, before any of that runs.
        /// </summary>
        private async Task<bool> NavigateToWorkouts(LinkIntent data)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopModals(false);
                await NavigateToTab(Tabs.Workouts);

                // On iOS, a page with no height yet gets a 50 ms pause before the push.
                if (Device.RuntimePlatform == Device.iOS && this.Height <= 0)
                {
                    await Task.Delay(50);
                }

                var workoutVideos = new WorkoutVideosPage();
                await workoutsNavPage.Navigation.PushAsync(workoutVideos);
                await workoutVideos.HandleLink(data);
            });

            return true;
        }

        /// <summary>
        /// Follows the same sequence as NavigateToWorkouts, but ends with
        /// PredefinedWorkoutsCardPage and does not hand off the link.
        /// </summary>
        private async Task<bool> NavigateToOnDemandWorkouts()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopModals(false);
                await NavigateToTab(Tabs.Workouts);

                if (Device.RuntimePlatform == Device.iOS && this.Height <= 0)
                {
                    await Task.Delay(50);
                }

                await workoutsNavPage.Navigation.PushAsync(new PredefinedWorkoutsCardPage());
            });

            return true;
        }

        /// <summary>
        /// Without PfBundleUpgrades, the digital membership page is pushed from the selected tab.
        /// With it, the upgrade handler takes over on the selected tab's navigation. A link without
        /// parameters starts the general digital upgrade; one with parameters is passed on as an
        /// intent.
        /// </summary>
        private async Task<bool> NavigateToDigitalMembership(LinkIntent data)
        {
            if (!_featureAvailability.PfBundleUpgrades.IsAvailable)
            {
                return await PushFromCurrentPageIfPosible(new DigitalMembership.DigitalMembershipPage());
            }

            if (!data.Parameters.Any())
            {
                await _membershipUpgradeHandler.HandleDigitalUpgradeAsync(CurrentPage.Navigation);
            }
            else
            {
                await _membershipUpgradeHandler.HandleDigitalMembershipIntentAsync(CurrentPage.Navigation, data);
            }

            return true;
        }

        /// <summary>
        /// Queues work on the main thread: pop all modals without animation, switch to the tab,
        /// then await navigationTask if one was given. That task was already started by the caller,
        /// so only its completion is awaited here. Returns a completed true right away, so callers
        /// awaiting it do not wait for the queued work.
        /// </summary>
        private Task<bool> PopAndNavigateToTab(Tabs tab, Task navigationTask = null)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
            {
                Logger.Current.Trace($"PopAndNavigateToTab - {tab}");
                await PopModals(false);
                await NavigateToTab(tab);
                if (navigationTask != null)
                {
                    await navigationTask;
                }
            });

            return Task.FromResult(true);
        }

        private async Task<bool> UpgradeMembership(LinkIntent data)
        {
            // The legacy path is used when bundle upgrades are off or the link carries no
            // parameters. It asks the user manager and shows the first GALDALIN offer. Always returns
            // true.
            if (!_featureAvailability.PfBundleUpgrades.IsAvailable || !data.Parameters.Any())
            {
                // The callback does nothing when the response carries an error.
                await Dependencies.UserManager.CanUserUpgrade(upgradeResponse =>
                {
                    if (upgradeResponse.Error == null)
                    {
                        if (upgradeResponse.Data.CanUpgrade)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await PopModals(false);

                                // Only the first offer id is used. If CanUpgrade is true but there
                                // are no offers, the case is asserted and tracked instead.
                                var galdalinOfferId = upgradeResponse.Data.GaldalinOfferIds.FirstOrDefault();

                                if (galdalinOfferId != null)
                                {
                                    var upgradePage = TransparentNavigationPage.WrapPageForModalDisplay(new UpgradeMembershipPage(galdalinOfferId), "Done");
                                    await PushPageModalAsync(upgradePage);
                                }
                                else
                                {
                                    var exception = new MembershipUpgradeException("CanUpgrade is true, but no available offers exist");
                                    PFAssert.Fail(exception.Message);
                                    Analytics.Current.TrackException(exception);
                                }
                            });
                        }
                        else
                        {
                            PFAssert.Fail("Attempted to show the 'Upgrade Membership page, but it was not available for the current user.");
                        }
                    }
                });
            }
            else
            {
                // With bundle upgrades on and link parameters present, the upgrade handler handles
                // the intent on the selected tab's navigation.
                await _membershipUpgradeHandler.HandleUpgradeMembershipIntentAsync(CurrentPage.Navigation, data);
            }

            return true;
        }

        /// <summary>
        /// Starts the join state machine at the home access membership page only when no membership
        /// is loaded, and yields true. With a membership present nothing happens and false is
        /// returned, so the link counts as not handled.
        /// </summary>
        private async Task<bool> LinkMember()
        {
            if (Dependencies.UserManager?.Membership == null)
            {
                await Dependencies.StateMachine.Run(new JoinState(JoinState.StartupPage.HomeAccessMembership));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Selects the Refer tab when the feature is on. Otherwise it asserts and yields false.
        /// </summary>
        private Task<bool> ReferAFriend()
        {
            if (_featureAvailability.ShowReferAFriendPage.IsAvailable)
            {
                return PopAndNavigateToTab(Tabs.Refer);
            }

            PFAssert.Fail("Attempted to show the 'Refer a Friend' page, but this feature is not available for the current user.");
            return Task.FromResult(false);
        }

        /// <summary>
        /// Re-tapping the Home tab while the dashboard is at the top of its stack scrolls the
        /// dashboard to its top. Other taps do nothing here.
        /// </summary>
        protected override async void OnPageItemTapped(Page page)
        {
            if (page == homeNavPage && homeNavPage.CurrentPage == Dashboard)
            {
                await Dashboard.ScrollToTopAsync();
            }
        }

        /// <summary>
        /// Registers the user with the inbox, even when the id is null. Starts the badge counter
        /// and inbox polling with intervals from app configuration, then runs wearable sync and the
        /// subscription check concurrently and waits for both.
        /// </summary>
        private async Task AfterLoginInitializationAsync()
        {
            var appInboxService = Dependencies.AppInboxService;
            var appBadgeService = Dependencies.AppBadgeService;

            // GaldalinUserId may be null here when the user details are not loaded.
            appInboxService.RegisterUser(Dependencies.UserManager?.UserDetails?.User?.GaldalinUserId);

            appBadgeService.Start(AppConfiguration.Current.Get(x => x.Settings.BadgeCounterUpdateIntervalInHours));

            appInboxService.Initialize(
                AppConfiguration.Current.Get(x =>
                    x.Settings.InboxMessageLiveCounterUpdateIntervalInMinutes));

            // Not awaited. The badge count is set from the unread count when that task finishes,
            // on whatever thread the continuation runs.
            appInboxService.GetUnreadMessagesCountAsync().ContinueWith(task => appBadgeService.BadgeCount = task.Result);

            await Task.WhenAll(ExternalIntegrationSync(), CheckSubscription());
        }
    }
}
