/*
 * Turns a deep-link URL, or an intent type given directly, into a LinkIntent that records the
 * link, the time it was made and its intent type. For a URL, IntentForUrl checks a few special
 * forms first. It then matches the first path segment, after an optional leading "mobile" segment,
 * against the intentPaths prefixes, and fills Parameters from the query string when one matches. A
 * link that cannot be parsed or matched becomes Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace LORVINOR.Core
{
    public class LinkIntent
    {
        /// <summary>
        /// Members before the aliases get consecutive values, and each alias reuses an existing
        /// value, so comparisons and dictionary lookups treat an alias and its target as the same
        /// intent.
        /// </summary>
        public enum IntentTypes
        {
            Unknown,
            CreateProfile,
            Exercises,
            FindAClub,
            ChooseClub,
            LinkMember,
            Sessions,
            TrackActivity,
            WeeklyView,
            Workouts,
            Auth0Login,
            NetpulseMigration,
            EmailVerification,
            WebCheckout,
            KeyTag,
            ReferAFriend,
            Support,
            UpgradeMembership,
            InboxMessages,
            UrlLink,
            BlackcardGuest,
            PFPerks,
            DigitalMemberCancel,
            HomePerks,
            FullScreenVideo,
            CrowdMeter,
            PaymentInformation,
            DigitalMembership,
            LiveWorkouts,
            PremiumContent,
            OnDemand,
            Join,
            QuickWorkouts,
            YouTubeVideo,
            InClubJoin,
            ClubTour,
            FitbitAuth,
            PFClasses,
            GetToKnowLibrary,
            UpgradeBundlesMembership,
            // Intents that the pages build directly; they have no path.
            CheckIn,
            CloseAllPages,
            DashboardWorkouts,
            DigitalExperienceUpgradeSuccessful,
            EnrollNow,
            HowAppWorks,
            ManualChooseAClub,
            MemberCheckIn,
            Membership,
            SetGoalsAssessment,
            Tour,
            Workout,
            WorkoutList,
            WorkoutQuiz,
            // The names the routing (App, HomePage, the flow pages) uses for the intents with a path;
            // an alias comes after every member without a value, which would count on from it.
            SupportLink = Support,
            SettingsNeedHelp = Support,
            ProfileCreation = CreateProfile,
            StartClubTour = ClubTour,
            ReferAMemberPage = ReferAFriend,
            ClubOccupancy = CrowdMeter,
            PaymentUserInfo = PaymentInformation,
            PfMembership = DigitalMembership,
            Vod = PremiumContent,
            OnDemandWorkouts = OnDemand,
            BinARecord = YouTubeVideo,
            BlackCard = BlackcardGuest,
            PerkCategory = HomePerks,
            MemberAccess = LinkMember,
            LinkMembershipDeeplink = LinkMember,
            MemberPerksInGratitude = InClubJoin,
            ExternalWeb = UrlLink,
            LogAnActivity = TrackActivity,
            Activities = TrackActivity,
            ViewWorkouts = Exercises,
            Exercise = Exercises,
            WorkoutVideosView = Exercises,
            PredefinedWorkouts = QuickWorkouts,
            MyGoals = PFClasses,
            ClubFinderFlow = ChooseClub,
            SignIn = Join,
            // A link that names no intent: the same value as Unknown.
            NONE = Unknown
        }

        /// <summary>
        /// Prefix for each intent's first path segment. Intents absent here, including every
        /// page-built one, can never result from path matching.
        /// </summary>
        private readonly Dictionary<IntentTypes, string> intentPaths = new Dictionary<IntentTypes, string>
        {
            {IntentTypes.CreateProfile, "createprofile"},
            {IntentTypes.Exercises, "exercises"},
            {IntentTypes.FindAClub, "findaclub"},
            {IntentTypes.LinkMember, "linkmember"},
            {IntentTypes.Sessions, "sessions"},
            {IntentTypes.TrackActivity, "trackactivity"},
            {IntentTypes.WeeklyView, "weeklyview"},
            {IntentTypes.Workouts, "workouts"},
            {IntentTypes.EmailVerification, "email-verification"},
            {IntentTypes.KeyTag, "keytag"},
            {IntentTypes.ReferAFriend, "refer"},
            {IntentTypes.Support, "support"},
            {IntentTypes.UpgradeMembership, "upgrade"},
            {IntentTypes.BlackcardGuest, "blackcardguest"},
            {IntentTypes.FullScreenVideo, "fullscreenvideo"},
            {IntentTypes.CrowdMeter, "crowdmeter"},
            {IntentTypes.PaymentInformation, "paymentinformation"},
            {IntentTypes.DigitalMembership, "digitalmembership"},
            {IntentTypes.HomePerks, "homeperks"},
            {IntentTypes.LiveWorkouts, "liveworkouts"},
            {IntentTypes.PremiumContent, "premiumcontent"},
            {IntentTypes.OnDemand, "ondemand"},
            {IntentTypes.Join, "join"},
            {IntentTypes.YouTubeVideo, "youtubevideo"},
            {IntentTypes.ChooseClub, "chooseclub"},
            {IntentTypes.InClubJoin, "inclubjoin"},
            {IntentTypes.ClubTour, "clubtour"},
            {IntentTypes.FitbitAuth, "FitbitAuth"},
            {IntentTypes.PFClasses, "pfclasses"},
            {IntentTypes.QuickWorkouts, "quickworkouts"},
            {IntentTypes.GetToKnowLibrary, "gettoknowlibrary"},
            {IntentTypes.UpgradeBundlesMembership, "membershipupgrade"}
        };

        /// <summary>
        /// Filled only when a path prefix matches; it stays empty for the type constructor and for
        /// special or unmatched URLs.
        /// </summary>
        public Dictionary<string, string> Parameters { get; private set; } = new Dictionary<string, string>();

        public LinkIntent(string url)
        {
            // The state machine's link lifespan check measures a link's age from TimeStamp.
            TimeStamp = DateTime.Now;
            Link = CleanUpUrl(url);
            IntentType = IntentForUrl(Link);
        }

        /// <summary>
        /// Takes the type as given without parsing, so Parameters stays empty; link may be null.
        /// </summary>
        public LinkIntent(IntentTypes type, string link = null)
        {
            TimeStamp = DateTime.Now;
            Link = CleanUpUrl(link);
            IntentType = type;
        }

        public string Link { get; private set; }

        public DateTime TimeStamp { get; private set; }

        /// <summary>
        /// Returns the input unchanged, null included.
        /// </summary>
        private string CleanUpUrl(string url)
        {
            return url;
        }


        public IntentTypes IntentType { get; private set; }

        private IntentTypes IntentForUrl(string url)
        {
            try
            {
                var uri = new Uri(url);

                if (UrlIsNetpulseMigration(Link))
                {
                    return IntentTypes.NetpulseMigration;
                }

                if (UrlIsEmailVerification(Link))
                {
                    return IntentTypes.EmailVerification;
                }

                // Check for Auth0 Login
                if (uri.Scheme.Equals("com.vellenia.mobileapp.auth",
                        StringComparison.InvariantCultureIgnoreCase))
                {
                    return IntentTypes.Auth0Login;
                }

                var path = uri.LocalPath;
                // Drops the empty segments that leading, trailing or doubled slashes produce.
                var components = path.Split('/').Where(p => !string.IsNullOrWhiteSpace(p)).ToList();

                if (components.Count > 0 &&
                    "mobile".Equals(components.FirstOrDefault(), StringComparison.InvariantCultureIgnoreCase))
                {
                    components.RemoveAt(0);
                }

                var component = components.FirstOrDefault() ?? string.Empty;

                // Values are visited in ascending order, so where two prefixes could match, the
                // intent declared earlier wins; aliases repeat values already visited and add no
                // matches.
                foreach (var intentType in Enum.GetValues(typeof(IntentTypes)).Cast<IntentTypes>())
                {
                    if (intentPaths.ContainsKey(intentType) && component.StartsWith(intentPaths[intentType], StringComparison.InvariantCultureIgnoreCase))
                    {
                        ParseParameters(uri.Query);
                        return intentType;
                    }
                }
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
            }

            return IntentTypes.Unknown;
        }

        /// <summary>
        /// ParseQueryString drops the leading '?' and groups repeated keys into one comma-joined
        /// value, so each key is added once. A token with no '=' falls under a null key and is
        /// skipped.
        /// </summary>
        private void ParseParameters(string query)
        {
            if (!string.IsNullOrEmpty(query))
            {
                var parameters = HttpUtility.ParseQueryString(query);
                foreach (var key in parameters.AllKeys)
                {
                    if (key == null)
                    {
                        continue;
                    }

                    Parameters.Add(key, parameters[key]);
                }
            }
        }

        /// <summary>
        /// Case-insensitive search anywhere in the URL, not only in its path.
        /// </summary>
        private static bool UrlIsNetpulseMigration(string url)
        {
            return (url.IndexOf("userAuthFailure", StringComparison.InvariantCultureIgnoreCase) >= 0);
        }

        /// <summary>
        /// Case-sensitive, unlike the other URL checks.
        /// </summary>
        private static bool UrlIsEmailVerification(string url)
        {
            return url.Contains("/mobile/email-verification") || url.Contains("com.vellenia.pfmobile://email-verification");
        }
    }
}
