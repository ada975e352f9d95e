/*
 * Sends app analytics events, screen views, link intents and exception reports to App Center and,
 * for events and the user id, to a Firebase analytics service. Each service is gated by its own
 * configuration flag, and a flag that cannot be read counts as disabled. Callers reach one lazily
 * created instance through Current. Events flow through Track, which stamps shared user and build
 * properties, trims them with SanitizeProperties, starts App Center on first use and writes a
 * trace line. Exceptions take a separate path through TrackException, which flattens nested
 * errors, pulls response details into properties and reports them to App Center Crashes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using AppCenterAnalytics = Microsoft.AppCenter.Analytics.Analytics;
using static LORVINOR.Core.Analytics.EventKeys;
using static LORVINOR.Core.Analytics.PropertyKeys;
using Environment = LORVINOR.Core.Environment;
using LORVINOR.Core.Extensions;
using APIError = LORVINOR.Models.DTO.GALDALIN.APIError;
using ErrorResponse = LORVINOR.Models.DTO.GALDALIN.ErrorResponse;

namespace LORVINOR.Core
{
    /// <summary>
    /// The user id and membership data set through SetUserId and UpdateUserMembershipData live in
    /// instance fields, so they are attached only to events tracked through the same instance.
    /// </summary>
    public class Analytics : IAnalytics
    {
        #region Instancing

        /// <summary>
        /// Lazily creates the shared instance under padlock, so two threads reading Current at the
        /// same time still get the same object.
        /// </summary>
        public static IAnalytics Current
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new Analytics();
                    }
                    return instance;
                }
            }
            // Replaces the shared instance with any IAnalytics implementation without taking the
            // lock. Calls made through Current afterwards, including the ones inside this class,
            // go to the replacement.
            set => instance = value;
        }

        /// <summary>
        /// Private so that instances come only from Current.
        /// </summary>
        private Analytics()
        {
        }

        #endregion

        #region Analytics Capability

        /// <summary>
        /// Event names passed to both services. TrackScreen and the Marketing Cloud methods in this
        /// class build theirs from this set.
        /// </summary>
        public static class EventKeys
        {
            public static string AppStarted => "AppStarted";
            public static string CommandExecuted => "CommandExecuted";
            public static string AssertionFailed => "AssertionFailed";
            public static string CrashLogDetected => "CrashLogDetected";
            public static string Linking => "Linking";
            public static string LinkMembership => "LinkMembership";
            public static string SecurityCheckMembership => "SecurityCheckMembership";
            public static string AccountLookup => "AccountLookup";
            public static string NotificationPermissionStatus => "NotificationPermissionStatus";
            public static string NotificationOpened => "NotificationOpened";
            public static string InAppMessageOpened => "InAppMessageOpened";
            public static string HybridViewNavigation => "HybridViewNavigation";
            public static string HybridViewNavigationError => "HybridViewNavigationError";
            public static string RemoteContentLinkExecuted => "RemoteContentLinkExecuted";
            public static string MarketingCloudError => "MarketingCloudError";
            public static string AutoCasingApplied => "AutoCasingApplied";
            public static string VideoPlayerDismissed => "VideoPlayerDismissed";
            public static string LinkingFailure => "LinkingFailure";
            public static string RemoteXamlLoaded => "RemoteXamlLoaded";
            public static string AppLanguage => "AppLanguage";
			public static string QrCodeScanned => "QrCodeScanned";
			public static string QrScanFailed => "QrScanFailed";
            public static string DigitalMembershipSubmissionCancelled => "DigitalMembershipSubmissionCancelled";
            public static string LiveStreamOpened => "LiveStreamOpened";
            public static string LiveStreamStartedWithPosition => "LiveStreamStartedWithPosition";
            public static string LiveStreamWaitingRoomOpened => "LiveStreamWaitingRoomOpened";
            public static string LiveStreamOpenedAfterWaitingRoom => "LiveStreamOpenedAfterWaitingRoom";
            public static string DigitalMembershipJoin => "DigitalMembershipJoin";
            public static string DurationOfLiveStreamViewed => "DurationOfLiveStreamViewed";
            public static string WorkoutEnding => "WorkoutEnding";
            public static string UpgradeMembership => "UpgradeMembership";
            public static string ExternalIntegration => "ExternalIntegration";
            public static string ExternalIntegrationSync => "ExternalIntegrationSync";
            public static string ExternalIntegrationStat => "ExternalIntegrationStat";
            public static string ShowCta => "ShowCta";
            public static string CountryCode => "CountryCode";
            public static string PurchaseResponseCode => "PurchaseResponseCode";
            public static string WorkoutFilters => "WorkoutFilters";
            public static string ATTrackingAuthorizationStatus => "ATTrackingAuthorizationStatus";
            public static string WatchReceivedKeytagFromPhone => "WatchReceivedKeytagFromPhone";
            public static string WatchKeytagHidden => "WatchKeytagHidden";
            public static string WatchKeytagViewed => "WatchKeytagViewed";
            public static string WatchHomeKeytagButtonPressed => "WatchHomeKeytagButtonPressed";
            public static string WatchAcceptCovidWaiver => "WatchAcceptCovidWaiver";
            public static string WatchCovidWaiverViewed => "WatchCovidWaiverViewed";
            public static string WatchRefreshKeytagButtonPressed => "WatchRefreshKeytagButtonPressed";

            /// <summary>
            /// Builds a per-value event name, for example CarouselSetTo("Home") gives
            /// "CarouselSetTo_Home".
            /// </summary>
            public static string CarouselSetTo(string suffix) => $"CarouselSetTo_{suffix}";

            /// <summary>
            /// Used by TrackScreen, so each screen becomes its own event name, for example
            /// "ScreenViewed_Login".
            /// </summary>
            public static string ScreenViewed(string screenTrackingId) =>
                $"ScreenViewed_{screenTrackingId}";
        }

        /// <summary>
        /// TrackLinkIntent stores the member's name as the IntentAction value, for example Click
        /// becomes "Click".
        /// </summary>
        public enum LinkAction
        {
            Entered,
            Handled,
            Navigating,
            View,
            Click
        }

        /// <summary>
        /// Property names, used as dictionary keys in AnalyticsProperties. SanitizeProperties drops
        /// any key longer than 125 characters.
        /// </summary>
        public static class PropertyKeys
        {
            public static string ScreenName => "ScreenName";
            public static string IntentAction => "IntentAction";
            public static string LinkIntentType => "LinkIntentType";
            public static string LinkURL => "LinkURL";
            public static string CrashReportId => "CrashReportId";
            public static string GALDALINResponse => "GALDALINResponse";
            public static string GALDALINResponseCorrelationId => "GALDALINResponseCorrelationId";
            public static string GALDALINResponseResourceId => "GALDALINResponseResourceId";
            public static string GALDALINResponseMessage => "GALDALINResponseMessage";
            public static string GALDALINResponseCode => "GALDALINResponseCode";
            public static string GALDALINResponseStatusCode => "GALDALINResponseStatusCode";
            public static string ExceptionType => "ExceptionType";
            public static string GaldalinUserId => "GaldalinUserId";
            public static string UserMembershipType => "UserMembershipType";
            public static string UserHomeClub => "UserHomeClub";
            public static string Message => "Message";
            public static string HttpStatusCode => "HttpStatusCode";
            public static string IsSuccess => "IsSuccess";
            public static string Result => "Result";
            public static string Error => "Error";
            public static string HttpErrorReason => "HttpErrorReason";
            public static string CommandName => "CommandName";
            public static string ClubId => "ClubId";
            public static string SessionAbcId => "SessionAbcId";
            public static string SessionName => "SessionName";
            public static string Height => "Height";
            public static string HeightUnit => "HeightUnit";
            public static string Weight => "Weight";
            public static string WeightUnit => "WeightUnit";
            public static string GoalType => "GoalType";
            public static string FitnessExperience => "FitnessExperience";
            public static string SportId => "SportId";
            public static string RoutineId => "RoutineId";
            public static string ExerciseId => "ExerciseId";
            public static string ActivityName => "ActivityName";
            public static string Location => "Location";
            public static string Trigger => "Trigger";
            public static string FromCacheOnly => "FromCacheOnly";
            public static string RequestedLanguage => "RequestedLanguage";
            public static string WorkoutExerciseIndex => "WorkoutExerciseIndex";
            public static string WorkoutSetIndex => "WorkoutSetIndex";
            public static string WorkoutCircuitIndex => "WorkoutCircuitIndex";
            public static string WorkoutCircuitCount => "WorkoutCircuitCount";
            public static string BuildTag => "BuildTag";
            public static string RemoteConfigCohortTags => "RemoteConfigCohortTags";
            public static string TrackingName => "TrackingName";
            public static string CTAType => "CTAType";
            public static string VideoSourceType => "VideoSourceType";
            public static string VideoSourcePath => "VideoSourcePath";
            public static string Category => "Category";
            public static string Format => "Format";
            public static string CancellationRequested => "CancellationRequested";
            public static string Status => "Status";
            public static string PreviousStatus => "PreviousStatus";
            public static string OriginalText => "OriginalText";
            public static string Context => "Context";
            public static string CasingType => "CasingType";
            public static string VideoPlayerDidUseExternalPlayback => "VideoPlayerDidUseExternalPlayback";
            public static string ClassName => "ClassName";
            public static string MethodName => "MethodName";
            public static string PropertyName => "PropertyName";
            public static string XamlLength => "XamlLength";
            public static string XamlHash => "XamlHash";
            public static string Language => "Language";
            public static string QrCodeValue => "QrCodeValue";
            public static string LiveWorkoutVideoUrl => "LiveWorkoutVideoUrl";
            public static string LiveStreamSourceType => "LiveStreamSourceType";
            public static string LiveStreamStartPositionSeconds => "LiveStreamStartPositionSeconds";
            public static string WaitingTimeSeconds => "WaitingTimeSeconds";
            public static string BaseMembership => "BaseMembership";
            public static string MinutesDuration => "MinutesDuration";
            public static string VideoStarted => "VideoStarted";
            public static string VideoEnded => "VideoEnded";
            public static string VideoTitle => "VideoTitle";
            public static string WorkoutEndedWithSaving => "WorkoutEndedWithSaving";
            public static string ContentType => "ContentType";
            public static string MinutesWatchedTime => "MinutesWatchedTime";
            public static string GaldalinOfferId => "GaldalinOfferId";
            public static string ToPlanName => "ToPlanName";
            public static string FromPlanName => "FromPlanName";
            public static string PurchaseStatus => "PurchaseStatus";
            public static string FilterCategory => "FilterCategory";
            public static string FilterValue => "FilterValue";
            public static string FilterId => "FilterId";
            public static string CTAName => "CTAName";
            public static string PromoCtaDisplaying => "PromoCtaDisplaying";
            public static string Name => "Name";
            public static string Enabled => "Enabled";
            public static string ActivationDate => "ActivationDate";
            public static string Direction => "Direction";
            public static string Count => "Count";
            public static string Success => "Success";
            public static string Fault => "Fault";
            public static string PerkId => "PerkId";
            public static string PerkPosition => "PerkPosition";
            public static string PerkCollectionPosition => "PerkCollectionPosition";
            public static string HideMethod => "HideMethod";
            public static string ExpiredByTime => "ExpiredByTime";
            public static string LogoutFromPhone => "LogoutFromPhone";
            public static string Code => "Code";
            public static string Source => "Source";

            /// <summary>
            /// Prefixes keys copied from Exception.Data so they cannot collide with the fixed keys,
            /// for example "Url" becomes "Data_Url".
            /// </summary>
            public static string FullKeyForExceptionDataProperty(string key) => $"Data_{key}";
        }

        #endregion

        /// <summary>
        /// Guards only the creation of instance in Current.
        /// </summary>
        private static readonly object padlock = new object();
        private static IAnalytics instance;
        /// <summary>
        /// Read and set only inside appCenterInitializationLock, so that App Center is started once
        /// per instance.
        /// </summary>
        private bool isAppCenterInitialized;
        /// <summary>
        /// Cache behind the FirebaseAnalytics property.
        /// </summary>
        private IFirebaseAnalytics _firebaseAnalytics;
        private object appCenterInitializationLock = new object();

        /// <summary>
        /// Starts App Center on the first call and then schedules a crash-log check. Later calls
        /// return at once.
        /// </summary>
        public void InitializeAppCenter()
        {
            lock (appCenterInitializationLock)
            {
                if (isAppCenterInitialized)
                {
                    return;
                }

                // The flag is set inside the lock but Start runs after the lock is released. A
                // second caller therefore returns straight away, even while the first caller is
                // still inside Start.
                isAppCenterInitialized = true;
            }

            // Both platform secrets go into one string in the "ios=...;android=..." form, and the
            // Analytics and Crashes services are enabled together.
            AppCenter.Start($"ios={Environment.AppCenteriOSAppSecret};android={Environment.AppCenterAndroidAppSecret}", typeof(AppCenterAnalytics), typeof(Crashes));
            // Runs on the thread pool without being awaited, so initialization does not wait for
            // the previous-session crash lookup.
            Task.Run(TrackCrashLogs);
        }

        /// <summary>
        /// Limit for error reports. TrackException stops copying Exception.Data entries once this
        /// many properties are present.
        /// </summary>
        private int MaxErrorPropertyCount => 20;
        /// <summary>
        /// Limit for ordinary events, checked only by the assertion in SanitizeProperties.
        /// </summary>
        private int MaxEventPropertyCount => 200;
        /// <summary>
        /// Maximum length for both property keys and property values.
        /// </summary>
        private int MaxStringLength => 125;

        /// <summary>
        /// Any failure reading the configuration is treated as disabled. For example, while
        /// AppConfiguration cannot answer, nothing is sent to App Center.
        /// </summary>
        private bool AppCenterDisabled
        {
            get
            {
                try
                {
                    return AppConfiguration.Current.Get(x => x.Settings.DisableAppCenterAnalytics);
                }
                catch (Exception)
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Same rule as AppCenterDisabled: a configuration read that throws counts as disabled.
        /// </summary>
        private bool FirebaseDisabled
        {
            get
            {
                try
                {
                    return AppConfiguration.Current.Get(x => x.Settings.DisableFirebaseAnalytics);
                }
                catch (Exception)
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// A null properties argument is replaced with an empty set, so Track still adds the common
        /// properties.
        /// </summary>
        public void TrackEvent(string eventKey, AnalyticsProperties properties = null)
        {
            // Skips work only when both services are off. If just one is off, Track decides per
            // service.
            if (AppCenterDisabled && FirebaseDisabled)
                return;
            if (properties == null)
                properties = new AnalyticsProperties();
            Track(eventKey, properties);
        }

        /// <summary>
        /// Adds the current user id, home club, membership type, build tag and remote-config cohort
        /// tags to the given set. It creates a new set when null is passed, and returns the set
        /// that was filled. Because the values come from fields, they reflect the latest SetUserId
        /// and UpdateUserMembershipData calls.
        /// </summary>
        private AnalyticsProperties AppendCommonProperties(AnalyticsProperties properties)
        {
            if (properties == null)
                properties = new AnalyticsProperties();
            properties.AddOrUpdate(Analytics.PropertyKeys.GaldalinUserId, lastKnownUserId.EmptyStringAsNull());
            properties.AddOrUpdate(Analytics.PropertyKeys.UserHomeClub, userHomeClubId.EmptyStringAsNull());
            properties.AddOrUpdate(Analytics.PropertyKeys.UserMembershipType, userDigitalExperience.ToString());
            properties.AddOrUpdate(Analytics.PropertyKeys.BuildTag, Environment.BuildTag.EmptyStringAsNull());
            properties.AddOrUpdate(Analytics.PropertyKeys.RemoteConfigCohortTags, AppConfiguration.Current.Get(x => x.Settings.RemoteConfigCohortTags));
            return properties;
        }

        /// <summary>
        /// Fetches the service from Dependencies on first access and caches it. A null result is
        /// not cached, so the next access asks Dependencies again.
        /// </summary>
        private IFirebaseAnalytics FirebaseAnalytics
        {
            get
            {
                if (_firebaseAnalytics == null)
                {
                    _firebaseAnalytics = Dependencies.FirebaseAnalytics;
                }

                return _firebaseAnalytics;
            }
        }

        /// <summary>
        /// Common pipeline for every event. It enriches the properties, sanitizes them, sends them
        /// to each enabled service and then traces the event name. Any exception thrown inside is
        /// logged and not passed on to the caller.
        /// </summary>
        private void Track(string key, AnalyticsProperties properties)
        {
            try
            {
                properties = AppendCommonProperties(properties);
                // Runs after the common properties are added so that they are trimmed too. It
                // changes the set in place.
                SanitizeProperties(properties, MaxEventPropertyCount);
                if (!AppCenterDisabled)
                {
                    // Starts App Center through Current before the first event. After the first
                    // call this returns immediately.
                    Current.InitializeAppCenter();
                    AppCenterAnalytics.TrackEvent(key, properties);
                }

                if (!FirebaseDisabled)
                {
                    Dependencies.FirebaseAnalytics?.TrackEvent(key, properties);
                }
                // Two event kinds add one identifying value to the trace line. For example, a
                // CommandExecuted event whose CommandName is "Save" is traced as "Analytics.Track:
                // CommandExecuted (Save)". All other events log only the key.
                if (key.Equals(Analytics.EventKeys.CommandExecuted)) {
                    var value = properties.FirstOrDefault(p => p.Key.Equals(CommandName)).Value;
                    Logger.Current.Trace($"{nameof(Analytics)}.{nameof(Track)}: {key} ({value})");
                } else if (key.Equals(EventKeys.RemoteXamlLoaded)) {
                    var value = properties.FirstOrDefault(p => p.Key.Equals(PropertyName)).Value;
                    Logger.Current.Trace($"{nameof(Analytics)}.{nameof(Track)}: {key} ({value})");
                } else {
                    Logger.Current.Trace($"{nameof(Analytics)}.{nameof(Track)}: {key}");
                }
            }
            catch (Exception ex)
            {
                // Logged with a null message, so a failing analytics call never interrupts the
                // feature that made it.
                Logger.Current.Error(ex, null);
            }
        }

        #region User state

        /// <summary>
        /// The id is stored even when both services are disabled, so events sent after a service is
        /// turned on still carry it as GaldalinUserId.
        /// </summary>
        public void SetUserId(string userId)
        {
            lastKnownUserId = userId;
            if (!AppCenterDisabled)
            {
                AppCenter.SetUserId(userId);
            }

            if (!FirebaseDisabled)
            {
                Dependencies.FirebaseAnalytics?.SetUserId(userId);
            }
        }

        /// <summary>
        /// Asks App Center Crashes whether the previous session crashed. If so, it tracks a
        /// CrashLogDetected event and writes the whole report to the log as JSON. It does nothing
        /// while App Center is disabled.
        /// </summary>
        public async Task TrackCrashLogs()
        {
            if (AppCenterDisabled)
                return;
            try
            {
                if (await Crashes.HasCrashedInLastSessionAsync())
                {
                    ErrorReport report = await Crashes.GetLastSessionCrashReportAsync();
                    if (report != null)
                    {
                        // Calls Track directly with the report id and the exception's type name.
                        // The type name is null when the report has no exception, and
                        // SanitizeProperties turns that null into an empty string.
                        Track(EventKeys.CrashLogDetected, new AnalyticsProperties
                        {
                            { CrashReportId, report.Id },
                            { ExceptionType, report.Exception?.GetType()?.ToString() }
                        });
                        // The full serialized report goes only to the log, because event property
                        // values are cut to 125 characters.
                        string crashReport = JsonConvert.SerializeObject(report);
                        Logger.Current.Fatal($"CRASH REPORT FOUND: \n{crashReport}");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex, "Error while tracking crash logs in analytics.");
                // A failed lookup is logged and then reported through PFAssert.Fail, with the same
                // message.
                PFAssert.Fail("Error while tracking crash logs in analytics.");
            }
        }

        #endregion

        #region Generic

        /// <summary>
        /// The dictionary may be null, because Track's AppendCommonProperties creates a set when
        /// none is given.
        /// </summary>
        public void TrackScreen(string trackingId, AnalyticsProperties dict)
        {
            if (AppCenterDisabled && FirebaseDisabled)
                return;
            string key = Analytics.EventKeys.ScreenViewed(trackingId);
            Track(key, dict);
        }

        /// <summary>
        /// Records the intent type and action, and the URL when there is one, as a Linking event.
        /// The event then passes through TrackEvent and Track like any other event.
        /// </summary>
        public void TrackLinkIntent(LinkIntent intent, LinkAction action)
        {
            if (AppCenterDisabled && FirebaseDisabled)
                return;
            var properties = new AnalyticsProperties();
            properties.Add(Analytics.PropertyKeys.LinkIntentType, intent.IntentType.ToString());
            properties.Add(Analytics.PropertyKeys.IntentAction, action.ToString());
            // Empty or null links are left out, so no LinkURL property is sent with an empty
            // value.
            if (!string.IsNullOrEmpty(intent.Link))
            {
                properties.Add(Analytics.PropertyKeys.LinkURL, intent.Link);
            }

            TrackEvent(EventKeys.Linking, properties);
        }

        /// <summary>
        /// These three fields feed AppendCommonProperties. They keep their defaults of None and
        /// empty strings until UpdateUserMembershipData or SetUserId is called.
        /// </summary>
        private DigitalExperience userDigitalExperience = DigitalExperience.None;

        private string userHomeClubId = string.Empty;

        private string lastKnownUserId = string.Empty;

        /// <summary>
        /// A null membership resets both fields to their defaults, so events tracked afterwards
        /// carry no home club and the membership type "None".
        /// </summary>
        public void UpdateUserMembershipData(BffMembership membership)
        {
            userDigitalExperience = membership?.DigitalExperience ?? DigitalExperience.None;
            userHomeClubId = membership?.GaldalinClubId ?? string.Empty;
        }
        #endregion

        #region Exceptions
        /// <summary>
        /// Builds an error report and sends it to App Center Crashes. It runs only when App Center
        /// is enabled; the Firebase flag is not checked here. A null exception is ignored. Failures
        /// inside are logged and passed to PFAssert.Fail.
        /// </summary>
        public void TrackException(Exception exception)
        {
            if (AppCenterDisabled)
            {
                return;
            }
            try
            {
                if (exception != null) {
                // An aggregate is not reported itself. Each inner exception is reported
                // separately, and nested aggregates unwrap again through TrackException.
                if (exception is AggregateException)
                {
                    TrackAggregateException(exception as AggregateException);
                    return;
                }
                // The common user properties are added before the type-specific ones, so all of
                // them count toward the limit of 20 used in the Exception.Data loop below.
                var properties = new AnalyticsProperties();
                properties.Add(ExceptionType, exception.GetType()?.ToString());
                properties = AppendCommonProperties(properties);
                // The typed checks come before the untyped GALDALINException check, so if an
                // exception matches more than one, the typed branch is used. Here the fields come
                // straight from the parsed error result.
                if (exception is GALDALINException<APIError>)
                {
                    properties.Add(GALDALINResponseStatusCode, (exception as GALDALINException<APIError>).StatusCode.ToString());
                    properties.Add(GALDALINResponseCode, (exception as GALDALINException<APIError>).Result.Code);
                    properties.Add(GALDALINResponseCorrelationId, (exception as GALDALINException<APIError>).Result.CorrelationId);
                    properties.Add(GALDALINResponseResourceId, (exception as GALDALINException<APIError>).Result.ResourceIdentifier);
                    properties.Add(GALDALINResponseMessage, (exception as GALDALINException<APIError>).Result.Message);
                }
                else if (exception is GALDALINException<ErrorResponse>)
                {
                    // Each error in the list is reported as its own exception with the outer
                    // status code. The outer exception is then also reported below, carrying only
                    // its type, the common properties and its Data.
                    var errors = exception as GALDALINException<ErrorResponse>;
                    foreach (var error in errors.Result.Errors)
                    {
                        TrackException(new GALDALINException<APIError>(null, errors.StatusCode, null, null, error, null));
                    }
                }
                else if (exception is GALDALINException)
                {
                    // For an untyped GALDALINException, the fields are taken from the exception's
                    // string text with these patterns. A field whose pattern does not match is
                    // left out rather than added empty.
                    AddFirstGroupFromRegex(properties, GALDALINResponseCorrelationId, exception as GALDALINException, "\"correlationId\":\"([^\"]*)\"");
                    AddFirstGroupFromRegex(properties, GALDALINResponseCode, exception as GALDALINException, "\"code\":\"([^\"]*)\"");
                    AddFirstGroupFromRegex(properties, GALDALINResponseResourceId, exception as GALDALINException, "\"resourceIdentifier\":\"([^\"]*)\"");
                    AddFirstGroupFromRegex(properties, GALDALINResponseMessage, exception as GALDALINException, "\"message\":\"([^\"]*)\"");
                    properties.Add(PropertyKeys.GALDALINResponse, (exception as GALDALINException).Response);
                }
                else if (exception is RefreshTokenHandlerException)
                {
                    // Message, status code, error and HTTP reason are copied as separate
                    // properties so they can be filtered individually.
                    properties.Add(PropertyKeys.Message, (exception as RefreshTokenHandlerException).Message);
                    properties.Add(PropertyKeys.HttpStatusCode, (exception as RefreshTokenHandlerException).HttpStatusCode.ToString());
                    properties.Add(PropertyKeys.Error, (exception as RefreshTokenHandlerException).Error);
                    properties.Add(PropertyKeys.HttpErrorReason, (exception as RefreshTokenHandlerException).HttpErrorReason);
                }
                // Data entries are copied only while fewer than 20 properties exist, and empty
                // keys are skipped. For example, with 7 properties already set, at most 13 Data
                // entries are added.
                foreach (string key in exception?.Data?.Keys)
                {
                    if (properties.Count < MaxErrorPropertyCount && key.Length > 0)
                    {
                        properties.AddOrUpdate(FullKeyForExceptionDataProperty(key), exception?.Data[key]?.ToString());
                    }
                }
                // Null values become empty strings and long values are cut before the report is
                // sent.
                SanitizeProperties(properties, MaxErrorPropertyCount);

                // Sent to Crashes as a handled error together with the property set, not as an
                // analytics event.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(exception, properties);
            }
            } catch (Exception ex)
            {
                Logger.Current.Error(ex, "Error while tracking exception in analytics.");
                PFAssert.Fail("Error while tracking exception in analytics.");
            }
        }

        /// <summary>
        /// Changes the set in place. Null values become empty strings and values over 125
        /// characters are cut. Keys over 125 characters are removed and raise an assertion failure.
        /// It then asserts the property count against the given limit but does not trim extra
        /// entries.
        /// </summary>
        private void SanitizeProperties(AnalyticsProperties properties, int maxPropertyCount)
        {
            // Works on a copy of the keys so the loop can reassign values and remove entries
            // without enumerating the dictionary it is changing.
            var keys = properties.Keys.ToList();
            foreach (var key in keys)
            {
                var value = properties[key];
                // Both services get an empty string instead of null, so a missing value still
                // appears as a property.
                if (value == null)
                {
                    properties[key] = string.Empty;
                }
                else if (value.Length > MaxStringLength)
                {
                    // Keeps 124 characters and adds "*" as a marker. For example, a 300-character
                    // value becomes 125 characters ending in "*".
                    properties[key] = value.Substring(0, MaxStringLength - 1) + "*";
                }

                // Checked after the value has been handled. A removed key's value is discarded
                // either way.
                if (key.Length > MaxStringLength)
                {
                    properties.Remove(key);
                    PFAssert.Fail("Analytics property keys cannot be longer than 125 characters.");
                }
            }
            // Only an assertion. Events over the limit are still sent as they are.
            PFAssert.IsTrue(properties.Count <= maxPropertyCount, "Analytics property count exceeded.");
        }

        /// <summary>
        /// A null InnerExceptions list is skipped, so the aggregate then produces no report at all.
        /// </summary>
        private void TrackAggregateException(AggregateException aggregate)
        {
            if (aggregate.InnerExceptions != null)
            {
                foreach (var exception in aggregate.InnerExceptions)
                {
                    TrackException(exception);
                }
            }
        }

        /// <summary>
        /// Searches the exception's full ToString() text, which includes message and stack text. It
        /// adds a property only when the pattern matches, using the first match only.
        /// </summary>
        private void AddFirstGroupFromRegex(AnalyticsProperties properties, string key, GALDALINException exception, string pattern)
        {
            // Because the pattern runs on the complete text, a JSON fragment anywhere in the
            // message or inner exceptions can match.
            var exceptionString = exception.ToString();
            var match = Regex.Match(exceptionString, pattern);
            // Group 1 is the capture inside the pattern. For example, the text "code":"E42" gives
            // "E42" for the code pattern. Since [^"]* stops at the first quote, an escaped quote
            // inside a value cuts the captured value short at that point.
            if (match.Success && match.Groups.Count > 1)
            {
                properties.Add(key, match.Groups[1].Value);
            }
            else if (match.Success && match.Groups.Count > 0)
            {
                // Fallback for a pattern without a capture group: the whole matched text is
                // stored.
                properties.Add(key, match.Groups[0].Value);
            }
        }
        #endregion

        #region Marketing Cloud

        /// <summary>
        /// Empty or null messages produce no event.
        /// </summary>
        public void TrackMarketingCloudError(string errorMessage)
        {
            if (string.IsNullOrEmpty(errorMessage))
                return;
            var analyticProperties = new AnalyticsProperties();
            // Adds a fixed prefix. For example, "timeout" is stored as "MarketingCloudSDK
            // initialization state - timeout", which SanitizeProperties cuts if it passes 125
            // characters.
            analyticProperties.Add(Analytics.PropertyKeys.Error,
                $"MarketingCloudSDK initialization state - {errorMessage}");
            // Goes through Current, so an instance set on Current receives the event instead of
            // this one.
            Analytics.Current.TrackEvent(Analytics.EventKeys.MarketingCloudError, analyticProperties);
        }

        /// <summary>
        /// With a null message no property set is built, and TrackEvent sends the event with only
        /// the common properties. An empty string is still sent as Message.
        /// </summary>
        private void TrackAnalyticsEventWithMessage(string eventKey, string message)
        {
            AnalyticsProperties analyticProperties = null;
            if (message != null)
            {
                analyticProperties = new AnalyticsProperties();
                analyticProperties.Add(Analytics.PropertyKeys.Message, message);
            }

            Analytics.Current.TrackEvent(eventKey, analyticProperties);
        }

        /// <summary>
        /// A missing "title" key leaves the title null, so no Message is sent. A key whose value is
        /// null becomes "", so Message is sent with an empty value.
        /// </summary>
        public void TrackAnalyticsNotificationOpened(IDictionary<string, object> pushData)
        {
            string notificationTitle = null;
            if (pushData.ContainsKey("title"))
                notificationTitle = pushData["title"]?.ToString() ?? "";
            TrackAnalyticsEventWithMessage(Analytics.EventKeys.NotificationOpened, notificationTitle);
        }

        /// <summary>
        /// The title is passed as it is, so a null title gives an InAppMessageOpened event without
        /// a Message property.
        /// </summary>
        public void TrackMarketingCloudInApp(string messageTitle)
        {
            TrackAnalyticsEventWithMessage(Analytics.EventKeys.InAppMessageOpened, messageTitle);
        }

        #endregion
    }

    /// <summary>
    /// String-to-string map used for every event and error property set, and passed as-is to both
    /// App Center and Firebase.
    /// </summary>
    public class AnalyticsProperties : Dictionary<string, string>
    {
        /// <summary>
        /// Renders the whole set as a JSON object, for example {"ScreenName":"Home"}.
        /// </summary>
        public override string ToString() => JsonConvert.SerializeObject(this);
    }
}
