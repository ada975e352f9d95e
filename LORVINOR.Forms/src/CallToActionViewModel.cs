/*
 * Picks which dashboard call-to-action panel to show and exposes the commands that panel binds to.
 * The constructor runs SetViewBasedOnConfiguration once and then subscribes it to remote config
 * fetches, so the selection runs again after each fetch until OnPageCleanup unsubscribes. Each run
 * sets the referral visibility, the promotion flag, the remote XAML property name, CTAState and a
 * tracking label, then logs a ShowCta event. The tracking label, callToActionTrackingType, is also
 * added to the analytics of every command this class runs. Whether the commercial was already
 * watched is read from KVPStore at construction and written back after playback.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.ReferAFriend;
using LORVINOR.OSDepend;
using Xamarin.Forms;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Chooses the dashboard call-to-action from remote settings, feature flags and membership. It
    /// exposes the commands that the chosen view binds to.
    /// </summary>
    public class CallToActionViewModel : ViewModelBase
    {
        /// <summary>
        /// Passed to every ExtendedCommand built by the command getters below.
        /// </summary>
        IExecutionDelegate executionDelegate;
        /// <summary>
        /// Injected instance, used only for the promotion checks; the referral flag and the CTA
        /// mode read the static LORVINOR.Core.Dependencies.FeatureAvailability instead.
        /// </summary>
        readonly IFeatureAvailability _featureAvailability;
        View callToActionContent;
        public View CallToActionContent
        {
            get => callToActionContent;
            set
            {
                // Equals on two views compares by the view's own equality, so assigning the same
                // view again raises no change.
                if (Equals(callToActionContent, value)) { return; }
                callToActionContent = value;
                OnPropertyChanged();
            }
        }

        HomeWorkInsViewModel homeWorkInsViewModel;
        public HomeWorkInsViewModel HomeWorkInsViewModel
        {
            get => homeWorkInsViewModel;
            private set
            {
                if (Equals(homeWorkInsViewModel, value))
                {
                    return;
                }
                homeWorkInsViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts from the persisted flag and becomes true only after PlayCommercial finishes
        /// showing the video, so the watched state survives restarts.
        /// </summary>
        bool userSawCommercial;
        public bool UserSawCommercial
        {
            get => userSawCommercial;
            set
            {
                if (userSawCommercial == value) { return; }
                userSawCommercial = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Read from configuration on every get and never raises a change notification, so a
        /// binding shows a new value only when it reads the property again.
        /// </summary>
        public bool ShowBiggestLoserLogo
        {
            get { return AppConfiguration.Current.Get(x => x.Settings.CanDisplayBiggestLoserLogo); }
        }
        double lineHeight;
        public double LineHeight
        {
            get => lineHeight;
            set
            {
                if (lineHeight == value) { return; }
                lineHeight = value;
                OnPropertyChanged();
            }
        }

        public ICommand ReferAFriendCommand
        {
            get
            {
                // Each command wraps one private method, passes the shared executionDelegate, and
                // is identified by a string; GetAnalyticsPropertiesForCommand adds the current CTA
                // type to that command's analytics.
                return LazyCommandInitializer(() => new ExtendedCommand(ReferAFriend, executionDelegate, "CallToActionViewModel.ReferAFriend", true, true, true, this));
            }
        }

        public ICommand GoToWorkoutsCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand(GoToWorkouts, executionDelegate, "CallToActionViewModel.GoToWorkouts", true, true, true, this));
            }
        }

        public ICommand PlayCommercialCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand(PlayCommercial, executionDelegate, "CallToActionViewModel.PlayCommercial", true, true, true, this));
            }
        }

        bool referAFriendVisible;
        public bool ReferAFriendVisible
        {
            get => referAFriendVisible;
            set
            {
                if (referAFriendVisible == value) { return; }
                referAFriendVisible = value;
                OnPropertyChanged();
            }
        }
        bool showPromotionalView;
        public bool IsShowPromotionalView
        {
            get => showPromotionalView;
            set
            {
                if (showPromotionalView == value) { return; }
                showPromotionalView = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds one of two property names chosen in SetViewBasedOnConfiguration; TrackCta also
        /// sends it as the CTAName.
        /// </summary>
        string remoteXamlProperty;
        public string RemoteXamlPropertyName
        {
            get => remoteXamlProperty;
            set
            {
                // Ordinal comparison, so a name that differs only in case still counts as a
                // change.
                if (string.Equals(remoteXamlProperty, value, StringComparison.Ordinal)) { return; }
                remoteXamlProperty = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The constructor reads this key and PlayCommercial writes it; renaming it would make a
        /// previously watched commercial count as unseen.
        /// </summary>
        readonly string commercialPlayedPersistenceKey = "CallToActionViewModel_BiggestLoserCommercialPlayed";

        /// <summary>
        /// Holds "Default" only until the constructor's first evaluation overwrites it.
        /// </summary>
        string callToActionTrackingType = "Default";

        public CallToActionViewModel(ContentPageBase page, IExecutionDelegate execDelegate, IDeviceService deviceService, IFeatureAvailability featureAvailability)
            : base(page, null)
        {
            // Created before the other fields are assigned and given this instance as its parent;
            // ForceHomeWorkInsRefresh re-announces this same object later.
            HomeWorkInsViewModel = new HomeWorkInsViewModel(page, this, deviceService);
            executionDelegate = execDelegate;
            _featureAvailability = featureAvailability;
            UserSawCommercial = KVPStore.GetValue<bool>(commercialPlayedPersistenceKey);


            // The value differs by platform; the Android branch uses -1.
            if (Device.RuntimePlatform == Device.Android)
            {
                LineHeight = -1;
            }
            else
            {
                LineHeight = 1.2;
            }

            // The first evaluation happens here, before the subscription below. Later changes
            // arrive only through RemoteConfigFetchCompleted.
            SetViewBasedOnConfiguration();

            // The event is static, so it holds a reference to this instance until OnPageCleanup
            // unsubscribes it. Until then, every remote config fetch re-runs the CTA selection.
            AppConfiguration.RemoteConfigFetchCompleted += AppConfiguration_RemoteConfigFetchCompleted;
        }

        public override void OnPageCleanup()
        {
            base.OnPageCleanup();

            // If the page is never cleaned up, this handler stays attached and keeps re-running
            // the selection and the tracking.
            AppConfiguration.RemoteConfigFetchCompleted -= AppConfiguration_RemoteConfigFetchCompleted;
        }

        private void AppConfiguration_RemoteConfigFetchCompleted(object sender, EventArgs e)
        {
            SetViewBasedOnConfiguration(); 
        }

        ContentViewState ctaState;

        /// <summary>
        /// Picks which content variant the dashboard shows; the equality guard stops a repeated
        /// fetch with the same mode from notifying bindings again.
        /// </summary>
        public ContentViewState CTAState
        {
            get { return ctaState; }
            set
            {
                if (ctaState == value)
                {
                    return;
                }

                ctaState = value;
                OnPropertyChanged();
            }
        }

        void SetViewBasedOnConfiguration()
        {
            // A null UserManager or Membership hides the referral option rather than throwing.
            ReferAFriendVisible = LORVINOR.Core.Dependencies.FeatureAvailability.ShowReferAFriendPage.IsAvailable 
            && LORVINOR.Core.Dependencies.UserManager?.Membership != null
            && !AppConfiguration.Current.Get(x=>x.Settings.SuppressReferAFriendCTA);
            IsShowPromotionalView = _featureAvailability.ShowPromotions.IsAvailable && _featureAvailability.HasActivePromotion.IsAvailable;
            RemoteXamlPropertyName = IsShowPromotionalView ? "RemoteDashboardHomeCtaXaml" : "RemoteDashboardCtaXaml";
            // callToActionTrackingType is set here before TrackCta reads it. It keeps its value
            // for GetAnalyticsPropertiesForCommand until the next evaluation.
            switch (LORVINOR.Core.Dependencies.FeatureAvailability.DashboardCTAMode.Status)
            {
                // Each known mode maps to one view state and one tracking label; any other status
                // falls through to default, which shows Default and is tracked as "Default".
                case DashboardCTAMode.BiggestLoser:
                    CTAState = ContentViewState.AlternateA;
                    callToActionTrackingType = "BiggestLoser";
                    break;
                case DashboardCTAMode.NativeCTA:
                    CTAState = ContentViewState.AlternateB;
                    callToActionTrackingType = "RemoteNative";
                    break;
                case DashboardCTAMode.HomeWorkInsightsView:
                    CTAState = ContentViewState.AlternateC;
                    callToActionTrackingType = "HomeWorkIns";
                    break;
                default:
                    CTAState = ContentViewState.Default;
                    callToActionTrackingType = "Default";

                    break;
            }
            // Runs on every evaluation, including each remote config fetch, so one panel can
            // record several ShowCta events.
            TrackCta(IsShowPromotionalView);
        }

        void GoToWorkouts()
        {
            // Goes through the shared deep-link handler with no extra payload instead of pushing a
            // page directly.
            DeepLinkUtilities.HandleDeepLink(new LinkIntent(LinkIntent.IntentTypes.DashboardWorkouts, null));
        }

        async Task ReferAFriend()
        {
            // Pushes a new ReferAFriendPage each time the command runs.
            await PushPageAsync(new ReferAFriend.ReferAFriendPage(), true);
        }

        /// <summary>
        /// The URL is read when the command runs, so it reflects the latest fetched configuration.
        /// </summary>
        async Task PlayCommercial()
        {
            // The URL is passed straight to VideoSource.FromUri without a check here.
            string commercialUrl = AppConfiguration.Current.Get(x => x.Settings.BiggestLoserCTACommercialUrl);

            await PushPageModalAsync(
                new TransparentNavigationPage(
                    new FullscreenVideoPage(VideoSource.FromUri(commercialUrl), desiredOrientation: Orientation.Portrait, "BiggestLoserCommercial")), true);

            // Set only after the modal push has been awaited, so if the push throws, the
            // commercial is not marked as seen; the in-memory flag updates bindings before the
            // store write finishes.
            UserSawCommercial = true;
            await KVPStore.SetValueAsync(commercialPlayedPersistenceKey, true);
        }

        /// <summary>
        /// Raises the change for the same instance, so bindings re-read it. The setter's Equals
        /// check would otherwise suppress this notification.
        /// </summary>
        public void ForceHomeWorkInsRefresh()
        {
            OnPropertyChanged(nameof(HomeWorkInsViewModel));
        }

        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            // Starts from the base properties, and AddOrUpdate replaces any CTAType the base may
            // already have set.
            var analyticsProps = base.GetAnalyticsPropertiesForCommand(command);
            // Tags every command's analytics with the CTA type currently selected.
            analyticsProps.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.CTAType, callToActionTrackingType);
            return analyticsProps;
        }

        /// <summary>
        /// Records which CTA is showing, whether the promotion tile is displayed, and which remote
        /// XAML property was selected.
        /// </summary>
        void TrackCta(bool isShowPromoTile)
        {
            // A new property bag for each event, so these entries never mix with the command
            // analytics bags; the boolean is sent as the text "True" or "False".
            AnalyticsProperties analyticsProperties = new AnalyticsProperties();
            analyticsProperties.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.PromoCtaDisplaying, isShowPromoTile.ToString());
            analyticsProperties.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.CTAName, RemoteXamlPropertyName);
            analyticsProperties.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.CTAType, callToActionTrackingType);
            LORVINOR.Core.Analytics.Current.TrackEvent(LORVINOR.Core.Analytics.EventKeys.ShowCta, analyticsProperties);
        }
    }
}
