/*
 * Boots the app and turns state-machine state changes into root-page swaps. The constructor logs
 * the build, shows a splash page, registers services in the container, subscribes to the state
 * machine's events and starts it without waiting. HandleStateChange maps each state to a RootPages
 * key, and SetRootPage replaces base.MainPage on the main thread, routes any pending LinkIntent,
 * cleans up the old page and pushes extra pages. The MainPage property is hidden and throws, so
 * all page access goes through base.MainPage or the GetMainPage wrappers. The lifecycle overrides
 * and the authentication callbacks forward to the current state, raise app events or update the
 * login page.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Utilities;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Core.Essentials;
using Naxam.Controls.Forms;
using static LORVINOR.Core.Analytics;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.APIProxy.Mock;
using LORVINOR.Forms.CustomControls;
using System.Diagnostics.Contracts;
using System.Diagnostics;
using static LORVINOR.Core.LinkIntent;
using LORVINOR.Forms.Upgrade;
using IntentTypes = LORVINOR.Core.LinkIntent.IntentTypes;

namespace LORVINOR.Forms
{
    public partial class App : Application, IAuthenticationManagerDelegate, IFlowController, IAppStateNotifier
    {
        /// <summary>
        /// The keys of the root pages available
        /// </summary>
        enum RootPages
        {
            /// <summary>
            /// Home is 0 and the rest count up implicitly. Every key is handled by the switch in
            /// SetRootPage; a new key without a case hits the default branch, which asserts and
            /// leaves the current main page in place.
            /// </summary>
            Home = 0,
            Login,
            WebCongrats,
            LoginSelection,
            RetrievingMembershipScreen,
            ProfileCreation,
            Deprecated,
            DigitalUpgradeToMember
        }

        /// <summary>
        /// The mapbox map style to populate this session if needed (we only generate this once, on start).
        /// </summary>
        public static MapStyle MapBoxMapStyle { get; set; }

        /// <summary>
        /// Raised only by RequestOrientation, with the requested orientation wrapped in a
        /// Core.EventArg.
        /// </summary>
        public event EventHandler<Core.EventArg<OrientationRequestArgs>> OrientationChangeRequest;

        /// <summary>
        /// Raised from OnSleep with null event args, after IsAppBackgrounded is already true;
        /// AppResumed is the OnResume counterpart.
        /// </summary>
        public event EventHandler AppBackgrounded;
        public event EventHandler AppResumed;

        public void RequestOrientation(OrientationRequestArgs orientation)
        {
            // With no subscribers the null-conditional call does nothing, so a request can be
            // silently dropped.
            OrientationChangeRequest?.Invoke(this, new Core.EventArg<OrientationRequestArgs>(orientation));
        }

        public App(IDictionary<string, object> payload = null)
        {
            Logger.Current.Info("Environment: {0} / {1}  Build: {2} ({3}) ",
                                            LORVINOR.Core.Environment.EnvironmentName,
                                            LORVINOR.Core.Environment.SeedName,
                                            AppInfo.VersionString,
                                            LORVINOR.Core.Environment.BuildTag);

            // The environment name and the seed name must be identical strings; a mismatch is
            // reported through PFAssert, and construction continues afterwards.
            PFAssert.IsTrue(LORVINOR.Core.Environment.EnvironmentName.Equals(LORVINOR.Core.Environment.SeedName),
                            $"EnvironmentName ({LORVINOR.Core.Environment.EnvironmentName}) and SeedName ({LORVINOR.Core.Environment.SeedName}) do not match. Confirm that LORVINOR.Core environment variable matches secret seed being used.");

            // InitializeComponent loads the XAML, which fills Resources, so it must run before
            // GlobalResources.Initialize reads them.
            InitializeComponent();
            GlobalResources.Initialize(Resources);

            // The splash page is set through base.MainPage because this class's own MainPage
            // property throws on set.
            base.MainPage =  new XamarinSplashPage();

            //Dependency Init Order Matters due to dependency graph, make sure you register any dependencies that need to be passed in to another dependency first or else it won't be able to resolve its init. 
            //Dependencies are resolved lazily, don't worry about brackets of code to init in any order, only if you have dependencies that rely on other dependencies.
            Dependencies.Register<IExtendedPropertyService, ExtendedPropertyService>();
            Dependencies.Register<IFeatureAvailability, FeatureAvailability>();
            // Registered as a ready-built instance that holds this App; later lines read it back
            // through Dependencies.StateMachine.
            Dependencies.Register<IStateMachine, AppStateMachine>(new AppStateMachine(this));
            Dependencies.Register<Resources.IResourceService, Forms.Resources.ResourceService>();
            Dependencies.Register<IEssentialsService, EssentialsService>();
            Dependencies.Register<IDialogService, DialogService>();
            Dependencies.Register<IDeviceService, DeviceService>();
            Dependencies.Register<IUserManager, UserManager>(new UserManager());
            Dependencies.Register<IHostService, HostService>();
            Dependencies.Register<IPermissionService, PermissionService>();
            Dependencies.Register<ILocalizationService, LocalizationService>();
            // Because the instance is built here, Dependencies.GALDALINServices is resolved at
            // this point rather than lazily.
            Dependencies.Register<IAmenitiesService, AmenitiesService>(new AmenitiesService(Dependencies.GALDALINServices));
            Dependencies.Register<Core.AnalyticsService.IAnalyticsService, Core.AnalyticsService.AnalyticsService>();
            Dependencies.Register<IDeepLinkService, DeepLinkService>();
            // Depends on Dependencies.StateMachine, which is why the state machine is registered
            // earlier in the list.
            Dependencies.Register<IKeytagScreenExpirationService, KeytagScreenExpirationService>(new KeytagScreenExpirationService(Dependencies.StateMachine));
            Dependencies.Register<IBffRemoteXamlService, BffRemoteXamlService>();
            Dependencies.Register<IActivityResourceService, Forms.ActivityResourceService>();
            Dependencies.Register<IInClubJoinHelper, InClubJoinHelper>();
            // The handlers are attached before Start so that state changes raised once the machine
            // is running reach HandleStateChange and HandleDeprecationEvent.
            Dependencies.StateMachine.StateChangeEvent += HandleStateChange;
            Dependencies.StateMachine.DeprecationEvent += HandleDeprecationEvent;

            // Start is not awaited, so the constructor carries on while the state machine begins
            // running and may already be swapping pages.
            Dependencies.StateMachine.Start().DoNotAwait();

            PFAssert.Tracker = new AssertionTracker();

            // App passes itself as the delegate, so OnLoginCompleted, OnLogOut and
            // NotifyUserMigrationInitiated below are its callbacks.
            AuthenticationManager.Init(this);
            // Built only after AuthenticationManager.Init, with the GALDALIN services, feature
            // availability and user manager taken from the container.
            Dependencies.Register<IMembershipUpgradeHandler, MembershipUpgradeHandler>(new MembershipUpgradeHandler(Dependencies.GALDALINServices, Dependencies.FeatureAvailability, Dependencies.UserManager));
            // The "AppStarted" label distinguishes this report from the "AppForegrounded" one sent
            // in OnResume.
            Dependencies.NotificationService.TrackPermissionStatus("AppStarted");
            Analytics.Current.TrackMarketingCloudError(Dependencies.AppInboxService.InitStatus);
            // This setting is applied through On<iOS>() and so affects only the iOS platform.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Application.SetHandleControlUpdatesOnMainThread(On<iOS>(), true);
        }

        /// <summary>
        /// The current LORVINOR forms application (replaces the strange default Application.Current)
        /// </summary>
        /// <value>The current.</value>
        public static new App Current
        {
            // A non-App application fails the assertion, and the as-cast then returns null instead
            // of throwing.
            get
            {
                PFAssert.IsTrue(Xamarin.Forms.Application.Current is App, "Application is not of the expected type.");
                return Xamarin.Forms.Application.Current as App;
            }
        }

        public new Page MainPage
        {
            // Hides Application.MainPage so that any outside get or set throws; inside this class
            // the real page is reached through base.MainPage.
            get => throw new NotSupportedException("Do not access MainPage directly. Use the 'GetMainPage' method that wraps it.");
            set => throw new NotSupportedException("Do not set MainPage directly. Use the 'SetMainPage' method that wraps it.");
        }

        /// <summary>
        /// Set to true in OnSleep and false in OnResume, each time before the state handler and the
        /// event run.
        /// </summary>
        public bool IsAppBackgrounded { get; set; }

        public T GetMainPage<T>() where T : Page
        {
            // Returns null when there is no main page or when it is not a T, so callers can use
            // "is" or "??" instead of catching cast errors.
            if (base.MainPage is T)
            {
                return base.MainPage as T;
            }

            return null;
        }

        public T GetMainPageNavRoot<T>() where T : Page
        {
            // Looks only one level down: the main page must be a NavigationPage whose RootPage is
            // a T. Any pushed pages are ignored, and every other case gives null.
            if (base.MainPage is NavigationPage && (base.MainPage as NavigationPage).RootPage is T)
            {
                return (base.MainPage as NavigationPage).RootPage as T;
            }

            return null;
        }

        /// <summary>
        /// Support links are handled here whatever the current page is. Every other link is routed
        /// according to the type of the current main page.
        /// </summary>
        public Task<bool> HandleLink(LinkIntent data)
        {
            if(data.IntentType == IntentTypes.Support)
            {
                // The query part of the link, such as "?topic=a&id=2", is parsed into name/value
                // pairs, here topic=a and id=2, which are handed to SupportRequestPage.
                var uri = new Uri(data.Link);
                string queryForSupportPage = uri?.Query;

                var queryCollection = System.Web.HttpUtility.ParseQueryString(queryForSupportPage);
                Dictionary<string, string> queryDictionary = queryCollection.ToDictionary();

                // The page is built and pushed later on the main thread, so the true returned
                // below only means the link was accepted, not that the page is already shown.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var supPage = new SupportRequestPage(queryDictionary);
                    // Dismissal pops whatever modal is on top of the main page at that moment.
                    supPage.PageNeedsDismissal += (object sender, bool args) =>
                    {
                        base.MainPage?.Navigation?.PopModalAsync();
                    };
                    TransparentNavigationPage navPage = TransparentNavigationPage.WrapPageForModalDisplay(supPage, "Done");
                    //Adding additional delay to avoid UI animation issues during page transition on iOS.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        await Task.Delay(30);
                    }
                    base.MainPage?.Navigation?.PushModalAsync(navPage);

                });

                return Task.FromResult(true);
            }
            // Routing goes to the main page itself: HomePage gets special handling, and any other
            // page that implements IFlowController handles the link on its own.
            var mainPage = base.MainPage;
            if (mainPage is HomePage home)
            {
                // We need to reset to the profile creation screen if the user needs profile creation, in case they want to 
                // create a new profile with a different membership rather than starting where they left off.
                if (data.IntentType == IntentTypes.ProfileCreation)
                {
                    // SetRootPage is not awaited, so true is returned before the profile creation
                    // screen replaces the home page.
                    SetRootPage(RootPages.ProfileCreation);
                    return Task.FromResult(true);
                }

                return home.HandleLink(data);
            }
            else if (mainPage is IFlowController flowPage)
            {
                return flowPage.HandleLink(data);
            }
            // False tells SetRootPage that nothing took the link, so the state machine is not told
            // that it was handled.
            return Task.FromResult(false);
        }

        public bool BlockLink()
        {
            // Requires the current main page to implement IFlowController and passes the decision
            // on to it.
            return (base.MainPage as IFlowController).BlockLink();
        }

        /// <summary>
        /// The alert is shown only for a DeprecatedPending state whose redirect URL, title and
        /// message are all non-empty; any other deprecation data is ignored here.
        /// </summary>
        void HandleDeprecationEvent(object sender, Core.EventArg<ClientDeprecation> e)
        {
            // Selectively show a deprecation warning alert if we have a reasonable redirect URL
            if (e?.Data != null && e.Data.State == ClientDeprecationState.DeprecatedPending && !string.IsNullOrEmpty(e.Data.DeprecationRedirectUrl) && !string.IsNullOrEmpty(e.Data.DeprecationTitle) &&
                !string.IsNullOrEmpty(e.Data.DeprecationMessage))
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The check is keyed on "DeprecationPendingWarning" with a ten-minute window,
                    // and the dialog appears only when it returns true.
                    if (TaskLimiter.CheckIfNotExecutedWithinTimeframe("DeprecationPendingWarning", TimeSpan.FromMinutes(10), true))
                    {
                        bool result = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                        {
                            Title = e.Data.DeprecationTitle,
                            Message = e.Data.DeprecationMessage,
                            OkText = "Update",
                            CancelText = "Cancel"
                        });

                        if (result)
                        {
                            // Only the "Update" choice opens the redirect URL; Cancel just closes
                            // the dialog.
                            Dependencies.DeviceService.OpenWithDefaultBrowser(e.Data.DeprecationRedirectUrl);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// An async void event handler, so the caller that raised the event does not wait for it.
        /// Each branch picks a root page for one state type, and a state with no branch only gets
        /// logged.
        /// </summary>
        public async void HandleStateChange(object sender, Core.EventArg<StateChangeEventArgument> e)
        {
            if (e.Data.State is InitialState)
            {
                // For InitialState the remote config refresh runs in the background and is not
                // awaited. InitLocalization runs only after the fetch finishes, so it sees
                // whatever configuration that fetch produced.
                Task.Factory.StartNew(async () =>
                {
                    await UpdateRemoteConfigIfNecessary().ConfigureAwait(false);
                    InitLocalization();
                }).DoNotAwait();
            }
            Logger.Current.Debug(e.Data.State.ToString());

            if (e.Data.State is LoggedOutState loggedOutState)
            {
                // The analytics user id is cleared before the login page is shown, and the state's
                // link is passed on so it can be handled once the login page is in place.
                Analytics.Current.SetUserId(null);
                await SetRootPage(RootPages.Login, e.Data.Link);
                if(loggedOutState.Error != null)
                {
                    try
                    {
                        // The alert is started without awaiting it, so the catch only covers
                        // exceptions thrown while starting it.
                        UserDialogs.Instance.AlertAsync(loggedOutState.Error).DoNotAwait();
                    }
                    catch (Exception err)
                    {
                        err.Data.Add(PropertyKeys.Location, "App.xaml.cs:HandleStateChange Alert");
                        Analytics.Current.TrackException(err);
                        Logger.Current.Error(err);
                    }
                }
            }
            else if (e.Data.State is LoggingInState)
            {
                await SetRootPage(RootPages.RetrievingMembershipScreen);
            }
            else if (e.Data.State is HomeState homeState)
            {
                // A DatabaseNotInitializedException in the profile response sends the state
                // machine back to logout with a generic message, and no home page is shown.
                var response = await Dependencies.GALDALINServices.GetProfile(true);
                if (response.Error is LORVINOR.APIProxy.Mock.DatabaseNotInitializedException)
                {
                    Analytics.Current.TrackException(response.Error);
                    Dependencies.StateMachine.SetLogout(new AlertConfig
                    {
                        Message = "Oops! Something went wrong."
                    });
                    return;
                }

                var galdalinMobileUserId = Dependencies.UserManager?.GaldalinUserId;
                Analytics.Current.SetUserId(galdalinMobileUserId);

                // Profile creation is shown only when both checks fail: the fitness profile is not
                // set up and the user has not yet been shown the profile wizard. Otherwise the
                // flow continues to the home page.
                var profileWizardPrompResult = Dependencies.GALDALINServices.UserHasAlreadyBeenPresentedProfileWizard(galdalinMobileUserId, true);
                // If the user hasn't been prompted to see the intro screens yet.. do that first.
                if (!homeState.FitnessProfileIsSetUp && !profileWizardPrompResult)
                {
                    await SetRootPage(RootPages.ProfileCreation, e.Data.Link);
                }
                else
                {
                    // Otherwise, go to home
                    await SetRootPage(RootPages.Home, e.Data.Link);
                }
            }
            else if (e.Data.State is MembershipRetrievingErrorState)
            {
                // Retry is the only button configured here. It runs LoggingInState again, the same
                // transition a successful login makes in OnLoginCompleted.
                var popup = new ExtendedConfirmationPopup(message: Strings.RetrieveMembership_LoginFailed_Message,
                                                          popupOptionModel: new PopupOptionModel() 
                                                          {
                                                              Title = Strings.RetrieveMembership_LoginFailed,
                                                              SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                                                              PrimaryButtonText = Strings.General_RetryText,
                                                              PrimaryCommand = new Command(() =>
                                                              {
                                                                  Dependencies.StateMachine.Run(new LoggingInState(Dependencies.InClubJoin));
                                                              }), 
                                                              BackgroundIconColor = Dependencies.Get<Resources.IResourceService>().Get<Color>(ResourceKeys.Global_Colors_PFPurple),
                                                              IgnoreClickOutside = true,
                                                          });
                popup.ShowAsync().DoNotAwait();
            }
            else if (e.Data.State is JoinState join)
            {
                var galdalinMobileUserId = Dependencies.UserManager?.GaldalinUserId;
                Analytics.Current.SetUserId(galdalinMobileUserId);

                // For ClubSelection and DirectMembershipLinking, the matching page is pushed over
                // LoginSelectionPage and no link is passed; every other start page keeps the link.
                if (join.StartPage == (JoinState.StartupPage.ClubSelection))
                {
                    await SetRootPage(RootPages.LoginSelection, null, new[] { new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow, false) });
                }
                else if (join.StartPage == JoinState.StartupPage.DirectMembershipLinking)
                {
                    await SetRootPage(RootPages.LoginSelection, null, new[] { new LinkMembershipPage() });
                }
                else
                {
                    await SetRootPage(RootPages.LoginSelection, e.Data.Link);
                }
            }
            else if (e.Data.State is DeprecatedState deprecated)
            {
                // The deprecated state always shows UpgradePage, with no link.
                await SetRootPage(RootPages.Deprecated);
            }
        }

        /// <summary>
        /// Setups the page to be the first page in the stack.  Runs on the main thread.  This will handle links if they are provided.
        /// </summary>
        async Task SetRootPage(RootPages root, LinkIntent link = null, IList<Page> pagesToPush = null)
        {
            // The whole swap runs on the main thread, and the returned task finishes when that
            // work is done.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                Page newPage = null;
                switch (root)
                {
                    case RootPages.Home:
                        newPage = new HomePage();
                        break;
                    case RootPages.Login:
                        newPage = new TransparentNavigationPage(new LoginPage(), ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Global_Colors_PFPurple));
                        break;
                    case RootPages.LoginSelection:
                        newPage = new TransparentNavigationPage(new LoginSelectionPage());
                        break;
                    case RootPages.WebCongrats:
                        newPage = new CongratsPage();
                        break;
                    case RootPages.DigitalUpgradeToMember:
                        newPage = new TransparentNavigationPage(new Upgrade.DigitalUpgradeToMemberSuccessPage());
                        break;
                    case RootPages.ProfileCreation:
                        newPage = new TransparentNavigationPage(new IntroEditProfilePage()) { BarTextColor = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Global_Colors_TextLight) };
                        break;
                    case RootPages.Deprecated:
                        newPage = new UpgradePage();
                        break;
                    case RootPages.RetrievingMembershipScreen:
                        // An existing RetrievingMembershipPage is reused, so the check below finds
                        // no change: repeated LoggingInState events keep the same page and skip
                        // link handling, cleanup and pushes.
                        newPage = GetMainPage<RetrievingMembershipPage>() ?? new RetrievingMembershipPage();
                        break;

                    default:
                        // newPage stays null here, so the check below skips the swap and the
                        // current main page stays.
                        PFAssert.Fail("Unhandled root page requested");
                        break;
                }

                // Freshly built pages never equal the current one. The swap is skipped only when a
                // page is reused or no page was built.
                if (!Equals(base.MainPage, newPage) && newPage != null)
                {
                    var oldPage = base.MainPage;

                    try
                    {
                        base.MainPage = newPage;
                    }
                    catch (Exception err)
                    {
                        // A failed assignment is only logged. Link handling, cleanup of the old
                        // page and pushes still run afterwards.
                        err.Data.Add(PropertyKeys.Location, $"App.xaml.cs:SetRootPage Alert MainPage:{base.MainPage?.GetType()} New Page:{newPage?.GetType()}");
                        Logger.Current.Error(err);
                    }

                    if (link != null)
                    {
                        // Blocks on HandleLink's result. Only a true result is reported back
                        // through SetLinkHandled, so links that nothing took are not marked as
                        // handled.
                        if (HandleLink(link).Result)
                        {
                            Dependencies.StateMachine.SetLinkHandled(link);
                        }
                    }

                    // The old page, which on the first swap is the splash page, is cleaned up only
                    // after the new root is set and any link has been routed.
                    oldPage.CleanupPage();

                    // Push all new pages after the root page creation on the navigation stack
                    pagesToPush?.ForEach(page => { newPage.Navigation.PushAsync(page, false); });
                }
            });
        }

        protected override void OnStart()
        {
            // The current state handles start first. Then the cache is cleaned and the installed
            // version is recorded through VersionTracking.
            Dependencies.StateMachine.CurrentState.HandleOnStart();

            Dependencies.Caching.CleanUp();

            VersionTracking.Track();

            // The Mapbox style is fetched once per start, using the API key and the configured
            // username and style id. MapBoxMapStyle stays unset until the continuation stores the
            // result.
            MapBoxService.GetStyle(LORVINOR.Core.Environment.MapboxApiKey,
                                   AppConfiguration.Current.Get(x => x.Settings.MapboxStyleUsername),
                                   AppConfiguration.Current.Get(x => x.Settings.MapboxStyleID))
                            .ContinueWith((messageResult) =>
            {
                
                MapBoxMapStyle = messageResult.Result;
            });
        }

        protected override void OnSleep()
        {
            IsAppBackgrounded = true;
            // The state's sleep handling runs after the flag is set and before AppBackgrounded is
            // raised.
            Dependencies.StateMachine.CurrentState.HandleOnSleep();
            AppBackgrounded?.Invoke(this, null);
        }

        protected override void OnResume()
        {
            IsAppBackgrounded = false;
            // The permission status is reported first, then the state handles resume, then
            // AppResumed is raised.
            Dependencies.NotificationService.TrackPermissionStatus("AppForegrounded");
            Dependencies.StateMachine.CurrentState.HandleOnResume();
            AppResumed?.Invoke(this, null);
        }

        public async Task ShowCongrats()
        {
            // Makes CongratsPage the root page.
            await SetRootPage(RootPages.WebCongrats);
        }

        public async Task ShowDigitalUpgradeCongrats()
        {
            // Makes DigitalUpgradeToMemberSuccessPage, inside a TransparentNavigationPage, the
            // root page.
            await SetRootPage(RootPages.DigitalUpgradeToMember);
        }

        public async Task ShowHome()
        {
            // Makes a new HomePage the root page.
            await SetRootPage(RootPages.Home);
        }

        public async Task ShowCredentialsPageAsync()
        {
            // After the login page becomes root, its SignInCommand is run at once, so the user
            // goes straight into sign-in instead of waiting on the login screen.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                await SetRootPage(RootPages.Login);

                if (GetMainPageNavRoot<LoginPage>() is LoginPage lp && lp.BindingContext is LoginViewModel vm)
                {
                    lp.BindingContextTyped<LoginViewModel>()?.SignInCommand?.Execute(null);
                }
            });
        }

        /// <summary>
        /// A fetch is made only when there is no GALDALIN user id and no earlier successful remote
        /// fetch has been recorded. Otherwise a completed task is returned at once.
        /// </summary>
        static Task UpdateRemoteConfigIfNecessary()
        {
            // If we haven't fetched remote yet and they don't have a GALDALIN user id we should attempt to fetch again if we can get a network connection
            if (string.IsNullOrEmpty(Dependencies.UserManager?.GaldalinUserId) && string.IsNullOrEmpty(AppConfiguration.GetLastSuccessfulRemoteFetchBuildString()))
            {
                var tcs = new TaskCompletionSource<bool>();

                // The callback sets the result whatever the fetch produced, so the returned task
                // completes even when the fetch fails.
                AppConfiguration.GetLatest((AppConfiguration, Error) =>
                {
                    tcs.SetResult(true);
                });

                return tcs.Task;
            }
            return Task.CompletedTask;
        }

        static void InitLocalization()
        {
            var localizationService = Dependencies.Get<ILocalizationService>();
            // When the localization feature is unavailable, the culture is forced to enUS. Either
            // way, the resulting culture is sent to remote configuration and tracked in analytics.
            if (!Dependencies.FeatureAvailability.EnableLocalization.IsAvailable)
            {
                localizationService.SetSpecificCulture(AvailableCulture.enUS);
            }

            var args = new AnalyticsProperties();
            args.AddOrUpdate(Analytics.PropertyKeys.Language, localizationService.CurrentCulture.ToString());
            Dependencies.RemoteConfiguration.SetUserCulture(localizationService.CurrentCulture.Value());
            Analytics.Current.TrackEvent(Analytics.EventKeys.AppLanguage, args);
        }

        public void OnLoginCompleted(LoginCompletionStatus status)
        {
            if (status == LoginCompletionStatus.Success)
            {
                // A successful login starts the membership lookup; LoggingInState then leads
                // HandleStateChange to show RetrievingMembershipPage.
                Dependencies.StateMachine.Run(new LoggingInState(Dependencies.InClubJoin));
            }
            else if (status == LoginCompletionStatus.BadCredentials_VerificationEmailSent && TaskLimiter.CheckIfNotExecutedWithinTimeframe("Auth0: Verification Email", TimeSpan.FromSeconds(0.5), true))
            {
                // The above status occurs when the email and password provided are correct, but the email isn't verified and we want to prompt them to verify it before they login properly.
                try
                {
                    // Shown only when the TaskLimiter check keyed on "Auth0: Verification Email"
                    // with a half-second window passes, so the same status arriving twice in quick
                    // succession produces one alert.
                    UserDialogs.Instance.Alert("If you haven't done so already, make sure to check your email for your account verification link.", "We Couldn't Log You In");
                }
                catch (Exception err)
                {
                    err.Data.Add(PropertyKeys.Location, "App.Xaml.cs:OnLoginCompleted");
                    Analytics.Current.TrackException(err);
                    Logger.Current.Error(err);
                }

                // Immediately check if we're on the login page to avoid a race condition where we've just entered credentials and could get the native browser's return call when the page isn't around to handle this.
                var navPage = GetMainPageNavRoot<LoginPage>();
                if (navPage is LoginPage login && login.BindingContext is LoginViewModel)
                {
                    // Turns off the login view model's loading flag so the login page can be used
                    // again after the failed attempt.
                    login.BindingContextTyped<LoginViewModel>().IsLoading = false;
                }
            }
        }

        public void OnLogOut()
        {
        }

        public void NotifyUserMigrationInitiated()
        {
            // The expected case is that the login page is the navigation root, and the migration
            // notice is then left to its view model.
            var navPage = GetMainPageNavRoot<LoginPage>();
            if(navPage is LoginPage login && login.BindingContext is LoginViewModel loginViewModel) 
            {
                loginViewModel?.NotifyUserMigrationInitiated().DoNotAwait();
            }
            else
            {
                PFAssert.Fail("Show check email from migration should always be from login page");
                // Any other page fails the assertion and instead gets a generic check-your-email
                // alert after a one-second delay, shown on the main thread.
                Task.Delay(TimeSpan.FromMilliseconds(1000)).ContinueWith(async (arg) =>
                {
                    MainThread.BeginInvokeOnMainThread(()=>
                    {
                        try
                        {
                            UserDialogs.Instance.Alert(new AlertConfig
                            {
                                Title = "Check your email.",
                                Message = "Check your email to update your login\r\nfor improved features and functionality.",
                                OkText = "I received my email!"
                            });
                        }
                        catch (Exception err)
                        {
                            err.Data.Add(PropertyKeys.Location, "App.Xaml.cs:ShowCheckEmail");
                            Analytics.Current.TrackException(err);
                            Logger.Current.Error(err);
                        }
                    });
                });
            }
        }
    }
}
