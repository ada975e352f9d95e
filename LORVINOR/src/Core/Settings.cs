/*
 * Holds the app's remotely configurable values as plain get/set properties: display texts, URLs,
 * XAML fragments, cache lifespans, polling intervals, feature flags and profile limits. All but
 * four properties carry a RemoteConfigMapping attribute that pairs a default value with a
 * MappingPath key. Every key begins with "Settings_". The other four carry a RemoteXamlConfig
 * attribute that names a RemoteXamlContent member instead. The class holds no logic, so whatever
 * reads these attributes decides when defaults apply and when remote values replace them. Because
 * each key is a separate string, renaming a property leaves its key unchanged.
 */
using Newtonsoft.Json;

namespace LORVINOR.Core
{
    public class Settings
    {
        /// <summary>
        /// The first attribute argument is the default value and MappingPath is the lookup key. For
        /// most properties the key is "Settings_" followed by the property name; the exceptions are
        /// noted where they occur.
        /// </summary>
        [RemoteConfigMapping("Copyright © 1997 - 2020 Orbit Gym Franchising, LLC.", MappingPath = "Settings_Copyright")]
        public string Copyright { get; set; }

        [RemoteConfigMapping("Your support request has been received. Typical response time is within 24 hours.", MappingPath = "Settings_SupportRequestSuccessMessage")]
        public string SupportRequestSuccessMessage { get; set; }

        /// <summary>
        /// The "\n\n" sequence splits the default into two paragraphs with a blank line between
        /// them. A remote value replaces the whole text, so an override has to carry its own line
        /// breaks.
        /// </summary>
        [RemoteConfigMapping("We’ve upgraded our app experience, and that means we had to create you a new account. Don’t worry—you didn’t lose anything! We’ve kept everything from your account except for your password (for security reasons). That means you’ll have to reset it.\n\nWe sent you an email with a password reset link. You should check for it right now! Once you do, you can access the new app (which we’re pretty sure you’re going to like). We can’t wait for you to see it!", MappingPath = "Settings_NetpulseCheckEmailHelpText")]
        public string NetpulseCheckEmailHelpText { get; set; }

        /// <summary>
        /// The referral strings from here to the price text are four separate keys, so each can be
        /// overridden without touching the others.
        /// </summary>
        [RemoteConfigMapping("This friendship is really working out. Join Orbit Gym for $1 down when you use this exclusive link!", MappingPath = "Settings_ReferralText")]
        public string ReferralText { get; set; }

        [RemoteConfigMapping("Send your friends a real thumbs up deal!", MappingPath = "Settings_ReferralTitleText")]
        public string ReferralTitleText { get; set; }

        /// <summary>
        /// The "\n " sequence starts the second line with a space. The text ends after "join for"
        /// with no punctuation, and the price wording is kept in its own key just below.
        /// </summary>
        [RemoteConfigMapping("Who’s awesome? You are!\n Share your exclusive code with up to 20 friends and they will get to join for", MappingPath = "Settings_ReferralBodyText")]
        public string ReferralBodyText { get; set; }

        /// <summary>
        /// Keeping the price in its own key lets the offer amount change remotely while the body
        /// text stays as it is.
        /// </summary>
        [RemoteConfigMapping("$1 DOWN", MappingPath = "Settings_ReferralPriceText")]
        public string ReferralPriceText { get; set; }

        /// <summary>
        /// The default here is an empty string, not null, so a check for null alone will not treat
        /// it as unset.
        /// </summary>
        [RemoteConfigMapping("", MappingPath = "Settings_PerformWorkoutDefaultTimerText")]
        public string PerformWorkoutDefaultTimerText { get; set; }

        /// <summary>
        /// The "\n" breaks the header default into two lines.
        /// </summary>
        [RemoteConfigMapping("FREE IN-HOME\nWORKOUTS FOR EVERYONE!", MappingPath = "Settings_HomeWorkInsHeaderText")]
        public string HomeWorkInsHeaderText { get; set; }

        [RemoteConfigMapping("DAILY ON FACEBOOK LIVE, 7pm ET", MappingPath = "Settings_HomeWorkInsEventTimes")]
        public string HomeWorkInsEventTimes { get; set; }

        /// <summary>
        /// This property starts eight texts that come in Member and NonMember pairs, split into
        /// footer and workouts detail and prompt texts. All of them default to null, and their
        /// matching action URLs are the four HomeWorkIns properties further down.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsFooterDetailMember")]
        public string HomeWorkInsFooterDetailMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsFooterDetailNonMember")]
        public string HomeWorkInsFooterDetailNonMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsFooterPromptMember")]
        public string HomeWorkInsFooterPromptMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsFooterPromptNonMember")]
        public string HomeWorkInsFooterPromptNonMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsWorkoutsDetailMember")]
        public string HomeWorkInsWorkoutsDetailMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsWorkoutsPromptMember")]
        public string HomeWorkInsWorkoutsPromptMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsWorkoutsDetailNonMember")]
        public string HomeWorkInsWorkoutsDetailNonMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsWorkoutsPromptNonMember")]
        public string HomeWorkInsWorkoutsPromptNonMember { get; set; }

        [RemoteConfigMapping("Come be my free Black Card Guest at Orbit Gym!", MappingPath = "Settings_BCGInvitationText")]
        public string BCGInvitationText { get; set; }

        /// <summary>
        /// The default is one paragraph with no line breaks. KeyTagQuestionnaireExpirationDelay
        /// further down defaults to 0.
        /// </summary>
        [RemoteConfigMapping("By clicking “Accept” below I acknowledge the following: I have not been diagnosed with COVID-19 nor shown symptoms of COVID-19 in the past 14 days, such as; feeling ill, having a fever or cough, experiencing shortness of breath or losing a sense of taste or smell. I also have not been in close contact with someone who has been diagnosed with or shown symptoms of COVID-19 in the past 14 days.", MappingPath = "Settings_KeyTagQuestionnaireText")]
        public string KeyTagQuestionnaireText { get; set; }

        /// <summary>
        /// There are two separate not-eligible messages, a general one and one for the perks flow,
        /// plus RemoteMembershipNotEligibleUpgradeXaml. Changing one key leaves the others
        /// unchanged.
        /// </summary>
        [RemoteConfigMapping("Your account is not eligible to be upgraded online. Please see your friendly staff member to perform your upgrade in the club", MappingPath = "Settings_MembershipNotEligibleUpgradeMessageText")]
        public string MembershipNotEligibleUpgradeMessageText { get; set; }

        [RemoteConfigMapping("Head to your club to upgrade your membership in-person. Once you’ve done that, you’ll be able to access all these awesome offers!", MappingPath = "Settings_PerksFlow_MembershipNotEligibleUpgradeMessageText")]
        public string PerksFlow_MembershipNotEligibleUpgradeMessageText { get; set; }

        /// <summary>
        /// The two Override properties default to null, so nothing is overridden unless the remote
        /// configuration sets a value.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_OverrideReferralUrl")]
        public string OverrideReferralUrl { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_OverrideAuth0ConnectionName")]
        public string OverrideAuth0ConnectionName { get; set; }

        /// <summary>
        /// The style username and style ID are separate keys that are read together as a pair.
        /// MapBoxStyleLifespanInMinutes further down defaults to 10080, which is seven days.
        /// </summary>
        [RemoteConfigMapping("mapbox", MappingPath = "Settings_MapboxStyleUsername")]
        public string MapboxStyleUsername { get; set; }

        [RemoteConfigMapping("light-v9", MappingPath = "Settings_MapboxStyleID")]
        public string MapboxStyleID { get; set; }

        /// <summary>
        /// The cohort tags arrive as one string, not a list, and default to null.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteConfigCohortTags")]
        public string RemoteConfigCohortTags { get; set; }

        /// <summary>
        /// The two description defaults are short lowercase labels. Any comparison made against
        /// them depends on the exact text.
        /// </summary>
        [RemoteConfigMapping("streaming", MappingPath = "Settings_GALDALINPreferredVideoDescription")]
        public string GALDALINPreferredVideoDescription { get; set; }

        [RemoteConfigMapping("thumbnail", MappingPath = "Settings_GALDALINThumbnailImageDescription")]
        public string GALDALINThumbnailImageDescription { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_LimitedPerkIntervalNames")]
        public string LimitedPerkIntervalNames { get; set; }

        // default configuration xamls.
        [RemoteXamlConfig(RemoteXamlContent.HomeCTA)]
        public string RemoteDashboardCtaXaml { get; set; }

        /// <summary>
        /// Like the property above, this one has no inline default or key; the RemoteXamlContent
        /// member is its only link to its content. HomeCTA and HomeCTA_V2 are separate members
        /// bound to different properties.
        /// </summary>
        [RemoteXamlConfig(RemoteXamlContent.PromoCTA)]
        public string RemoteDashboardPromoCtaXaml { get; set; }

        [RemoteXamlConfig(RemoteXamlContent.HomeCTA_V2)]
        public string RemoteDashboardHomeCtaXaml { get; set; }

        /// <summary>
        /// This is the last of the four RemoteXamlConfig properties. Everything after it goes back
        /// to RemoteConfigMapping.
        /// </summary>
        [RemoteXamlConfig(RemoteXamlContent.ReferDashboardCTA)]
        public string ReferDashboardCTAXaml { get; set; }

        /// <summary>
        /// The key ends in "_V2" but the property name does not, so a remote value must be
        /// published under the suffixed key to reach this property.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteWorkoutsHeroXaml_V2")]
        public string RemoteWorkoutsHeroXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteTestXaml")]
        public string RemoteTestXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_WorkoutsPromoXaml")]
        public string WorkoutsPromoXaml { get; set; }

        /// <summary>
        /// As with the hero XAML, the key carries a "_V2" suffix that the property name lacks.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_WorkoutsPremiumContentXaml_V2")]
        public string WorkoutsPremiumContentXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_WorkoutsLiveStreamXaml")]
        public string WorkoutsLiveStreamXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemotePremiumContentXaml")]
        public string RemotePremiumContentXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemotePFPerksContentXaml")]
        public string RemotePFPerksContentXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteExercisesPromoTileXaml")]
        public string RemoteExercisesPromoTileXaml { get; set; }

        /// <summary>
        /// The key drops the "Remote" prefix that the property name has, so the two cannot be
        /// matched by name.
        /// </summary>
        [RemoteConfigMapping(null ,MappingPath = "Settings_PromoOnLivePageXaml")]
        public string RemotePromoOnLivePageXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteSubscriptionInfoPageXaml")]
        public string RemoteSubscriptionInfoPageXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteTrialToMembershipPlusUpgradeXaml")]
        public string RemoteTrialToMembershipPlusUpgradeXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteBaseMembershipUpgradeXaml")]
        public string RemoteBaseMembershipUpgradeXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteBlackCardPlusSubscriptionXaml")]
        public string RemoteBlackCardPlusSubscriptionXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteClassicPlusSubscriptionXaml")]
        public string RemoteClassicPlusSubscriptionXaml { get; set; }

        /// <summary>
        /// This XAML default is null, like the text defaults for the not-eligible messages near the
        /// top.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteMembershipNotEligibleUpgradeXaml")]
        public string RemoteMembershipNotEligibleUpgradeXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_RemoteClassicSubscriptionXaml")]
        public string RemoteClassicSubscriptionXaml { get; set; }

        /// <summary>
        /// The key ends in "_V2" while the property name does not.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_WorkoutsMainTilesViewXaml_V2")]
        public string WorkoutsMainTilesViewXaml { get; set; }

        // refer a friend.
        [RemoteConfigMapping(null, MappingPath = "Settings_ReferAFriendHasActivePromotionXaml")]
        public string ReferAFriendHasActivePromotionXaml { get; set; }

        /// <summary>
        /// The four refer-a-friend XAML properties cover an active promotion, no active promotion,
        /// non-members and a turned-off promotion, and all default to null. SuppressReferAFriendCTA
        /// further down is a separate flag.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_ReferAFriendHasNotActivePromotionXaml")]
        public string ReferAFriendHasNotActivePromotionXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_ReferAFriendNonMemberPromotionXaml")]
        public string ReferAFriendNonMemberPromotionXaml { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_ReferAFriendTurnedOffPromotionXaml")]
        public string ReferAFriendTurnedOffPromotionXaml { get; set; }

        // CMS URLS
        [RemoteConfigMapping("https://devd8.orbitgym.example/jsonapi/taxonomy_term/fine_print", MappingPath = "Settings_LegacyServiceFinePrintUrl")]
        public string LegacyServiceFinePrintUrl { get; set; }

        /// <summary>
        /// This default is identical to the default of PrivacyUrlSubsDigitalMember, and the
        /// terms-of-use base default matches TermsOfUseUrlSubsDigitalMember. They use different
        /// keys, so remote values can make them differ.
        /// </summary>
        [RemoteConfigMapping("https://orbitgym.example/privacy-policy", MappingPath = "Settings_PrivacyUrlBase")]
        public string PrivacyUrlBase { get; set; }

        [RemoteConfigMapping("https://orbitgym.example/terms-use", MappingPath = "Settings_TermsOfUseUrlBase")]
        public string TermsOfUseUrlBase { get; set; }

        /// <summary>
        /// Unlike the base terms URL above, the referral terms URL defaults to an empty string.
        /// </summary>
        [RemoteConfigMapping("", MappingPath = "Settings_TermsOfUseUrlReferral")]
        public string TermsOfUseUrlReferral { get; set; }

        [RemoteConfigMapping("https://www.orbitgym.example/mobileapp/FAQ", MappingPath = "Settings_FaqUrl")]
        public string FaqUrl { get; set; }

        /// <summary>
        /// The attribute arguments are spread over several lines, but the default is still a single
        /// constant URL literal that includes its query string.
        /// </summary>
        [RemoteConfigMapping(
            "https://player.vimeo.com/external/384569919.m3u8?s=2771db5311f2dd2a528d5274e6912ba1113c29b3",
            MappingPath = "Settings_BiggestLoserCTACommercialUrl"
        )]
        public string BiggestLoserCTACommercialUrl { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_ClubTourUrl")]
        public string ClubTourUrl { get; set; }

        /// <summary>
        /// These four action URLs match the Member and NonMember footer and workouts texts, and all
        /// default to null.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsFooterActionUrlMember")]
        public string HomeWorkInsFooterActionUrlMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsFooterActionUrlNonMember")]
        public string HomeWorkInsFooterActionUrlNonMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsWorkoutsActionUrlMember")]
        public string HomeWorkInsWorkoutsActionUrlMember { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_HomeWorkInsWorkoutsActionUrlNonMember")]
        public string HomeWorkInsWorkoutsActionUrlNonMember { get; set; }

        /// <summary>
        /// The support form URL stays separate from FaqUrl, so each can be redirected on its own.
        /// </summary>
        [RemoteConfigMapping("https://www.orbitgym.example/about-orbit-gym/contact-us", MappingPath = "Settings_ClubSupportRequestFormUrl")]
        public string ClubSupportRequestFormUrl { get; set; }

        [RemoteConfigMapping("https://a.ifit.io/pfn", MappingPath = "Settings_iFitUniversalLink")]
        public string iFitUniversalLink { get; set; }

        [RemoteConfigMapping("https://orbitgymd8.prod.example/about-orbit-gym/welcome-booklet", MappingPath = "Settings_PFWelcomePacketUrl")]
        public string PFWelcomePacketUrl { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_UrlForPromoOnExercisesPage")]
        public string UrlForPromoOnExercisesPage { get; set; }

        /// <summary>
        /// This has the same default as PrivacyUrlBase but its own key, so a remote value for one
        /// does not change the other.
        /// </summary>
        [RemoteConfigMapping("https://orbitgym.example/privacy-policy", MappingPath = "Settings_PrivacyUrlSubsDigitalMember")]
        public string PrivacyUrlSubsDigitalMember { get; set; }

        [RemoteConfigMapping("https://orbitgym.example/terms-use", MappingPath = "Settings_TermsOfUseUrlSubsDigitalMember")]
        public string TermsOfUseUrlSubsDigitalMember { get; set; }

        // Strings For Subscription Page
        [RemoteConfigMapping("Subscription for {0}{1} a month (plus taxes)", MappingPath = "Settings_SubscriptionButtonTemplate")]
        public string SubscriptionButtonTemplate { get; set; }
        
        /// <summary>
        /// The SubscriptionButtonTemplate default above puts placeholders {0} and {1} next to each
        /// other with no separator, so their values run together: if String.Format fills it with
        /// "A" and "B", the result is "Subscription for AB a month (plus taxes)". An override that
        /// uses a placeholder index beyond the supplied arguments makes String.Format throw
        /// FormatException. SubscriptionInfoTemplateForPrice has no default.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_SubscriptionInfoTemplateForPrice")]
        public string SubscriptionInfoTemplateForPrice { get; set; }

        // RemoteConfig Settings
        [RemoteConfigMapping(2000, MappingPath = "Settings_TrackActivityMaxDurationInMinutes")]
        public int TrackActivityMaxDurationInMinutes { get; set; }

        /// <summary>
        /// 100,000,000 fits well within the int range, which tops out at 2,147,483,647. The
        /// duration cap above, 2000 minutes, is 33 hours 20 minutes.
        /// </summary>
        [RemoteConfigMapping(100000000, MappingPath = "Settings_TrackActivityMaxCalories")]
        public int TrackActivityMaxCalories { get; set; }

        /// <summary>
        /// With the 10-second rapid interval below, a 5-minute expiration allows at most 300 / 10 =
        /// 30 rapid polls. The next setting has the same numbers.
        /// </summary>
        [RemoteConfigMapping(5, MappingPath = "Settings_UpgradeRapidPollingExpirationMinutes")]
        public int UpgradeRapidPollingExpirationMinutes { get; set; }

        [RemoteConfigMapping(5, MappingPath = "Settings_NewMembershipRapidPollingExpirationMinutes")]
        public int NewMembershipRapidPollingExpirationMinutes { get; set; }

        /// <summary>
        /// 1440 minutes is 24 hours.
        /// </summary>
        [RemoteConfigMapping(1440, MappingPath = "Settings_PendingUpgradeLifespanMinutes")]
        public int PendingUpgradeLifespanMinutes { get; set; }

        /// <summary>
        /// 10080 minutes is 7 × 24 × 60, which is seven days.
        /// </summary>
        [RemoteConfigMapping(10080, MappingPath = "Settings_UpgradeNotificationLifespanMinutes")]
        public int UpgradeNotificationLifespanMinutes { get; set; }

        /// <summary>
        /// The regular interval below is 600 seconds, which is 60 times this rapid interval.
        /// </summary>
        [RemoteConfigMapping(10, MappingPath = "Settings_RapidPollingIntervalInSeconds")]
        public int RapidPollingIntervalInSeconds { get; set; }

        // This is configured for every 10 minutes.
        [RemoteConfigMapping(600, MappingPath = "Settings_RegularPollingIntervalInSeconds")]
        public int RegularPollingIntervalInSeconds { get; set; }

        [RemoteConfigMapping(true, MappingPath = "Settings_LogCommandExecutionsToAnalyticsService")]
        public bool LogCommandExecutionsToAnalyticsService { get; set; }

        /// <summary>
        /// The key ends in lowercase "_v2" but the property name has no suffix. This flag defaults
        /// to false, while the Firebase flag below defaults to true.
        /// </summary>
        [RemoteConfigMapping(false, MappingPath = "Settings_DisableAppCenterAnalytics_v2")]
        public bool DisableAppCenterAnalytics { get; set; }

        /// <summary>
        /// This key also ends in "_v2". Its default of true is the opposite of the App Center flag
        /// above.
        /// </summary>
        [RemoteConfigMapping(true, MappingPath = "Settings_DisableFirebaseAnalytics_v2")]
        public bool DisableFirebaseAnalytics { get; set; }

        [RemoteConfigMapping(false, MappingPath = "Settings_DisableAnalyticsLogSubmission")]
        public bool DisableAnalyticsLogSubmission { get; set; }

        /// <summary>
        /// The initial and resume rest times are both 5 seconds. The pause buffer is 2 seconds.
        /// </summary>
        [RemoteConfigMapping(5, MappingPath = "Settings_WorkoutInitialRestTimeInSeconds")]
        public int WorkoutInitialRestTimeInSeconds { get; set; }

        [RemoteConfigMapping(5, MappingPath = "Settings_WorkoutResumeRestTimeInSeconds")]
        public int WorkoutResumeRestTimeInSeconds { get; set; }

        [RemoteConfigMapping(2, MappingPath = "Settings_WorkoutPauseBufferInSeconds")]
        public int WorkoutPauseBufferInSeconds { get; set; }

        /// <summary>
        /// This value is in milliseconds while its neighbours are in seconds: 3000 ms is 3 seconds.
        /// </summary>
        [RemoteConfigMapping(3000, MappingPath = "Settings_WorkoutHideControlsDelayInMilliseconds")]
        public int WorkoutHideControlsDelayInMilliseconds { get; set; }

        [RemoteConfigMapping(3, MappingPath = "Settings_PerformWorkoutElementsPerView")]
        public int PerformWorkoutElementsPerView { get; set; }

        /// <summary>
        /// 720 minutes is 12 hours. The next four caching lifespans use the same value, and
        /// SingleOffersCachingLifespanInHours expresses the same 12 hours in hours.
        /// </summary>
        [RemoteConfigMapping(720, MappingPath = "Settings_ExerciseVideosCachingLifespanInMinutes")]
        public int ExerciseVideosCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(720, MappingPath = "Settings_PredefinedWorkoutsCachingLifespanInMinutes")]
        public int PredefinedWorkoutsCachingLifespanInMinutes { get; set; }

        /// <summary>
        /// The key differs from the one above only by the singular "Workout", so the two are
        /// separate settings that happen to share a default.
        /// </summary>
        [RemoteConfigMapping(720, MappingPath = "Settings_PredefinedWorkoutCachingLifespanInMinutes")]
        public int PredefinedWorkoutCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(720, MappingPath = "Settings_UpgradeEligibilityCachingLifespanInMinutes")]
        public int UpgradeEligibilityCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(720, MappingPath = "Settings_GetSingleOfferCachingLifespanInMinutes")]
        public int GetSingleOfferCachingLifespanInMinutes { get; set; }

        /// <summary>
        /// This lifespan is measured in hours, unlike its minute-based neighbours, so 12 here
        /// equals 720 minutes there.
        /// </summary>
        [RemoteConfigMapping(12, MappingPath = "Settings_SingleOffersCachingLifespanInHours")]
        public int SingleOffersCachingLifespanInHours { get; set; }

        /// <summary>
        /// 10080 minutes is seven days. The subscription configuration, activity summary, activity
        /// history and referrals lifespans share this value.
        /// </summary>
        [RemoteConfigMapping(10080, MappingPath = "Settings_BillingInfoCachingLifespanInMinutes")]
        public int BillingInfoCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(10080, MappingPath = "Settings_SubscriptionConfigurationCachingLifespanInMinutes")]
        public int SubscriptionConfigurationCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(720, MappingPath = "Settings_SportsCachingLifespanInMinutes")]
        public int SportsCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(10080, MappingPath = "Settings_ActivitySummaryCachingLifespanInMinutes")]
        public int ActivitySummaryCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(10080, MappingPath = "Settings_ActivityHistoryCachingLifespanInMinutes")]
        public int ActivityHistoryCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(1, MappingPath = "Settings_ActivityCaloriesEditRange")]
        public int ActivityCaloriesEditRange { get; set; }

        [RemoteConfigMapping(10080, MappingPath = "Settings_MapBoxStyleLifespanInMinutes")]
        public int MapBoxStyleLifespanInMinutes { get; set; }
        
        /// <summary>
        /// 365*100 is a constant expression, allowed as an attribute argument, that equals 36500
        /// days, about 100 years.
        /// </summary>
        [RemoteConfigMapping(365*100, MappingPath = "Settings_NetpulseMigrationCachingLifespanInDays")]
        public int NetpulseMigrationCachingLifespanInDays { get; set; }

        [RemoteConfigMapping(10080, MappingPath = "Settings_GetReferralsForUserCachingLifespanInMinutes")]
        public int GetReferralsForUserCachingLifespanInMinutes { get; set; }

        /// <summary>
        /// 300 seconds is 5 minutes.
        /// </summary>
        [RemoteConfigMapping(300, MappingPath = "Settings_StateMachineLinkLifespanInSeconds")]
        public int StateMachineLinkLifespanInSeconds { get; set; }

        /// <summary>
        /// The reminder hours use a 24-hour clock: 7 for the morning, 18 for the evening, and a
        /// cutoff at 12 that falls between them.
        /// </summary>
        [RemoteConfigMapping(7, MappingPath = "Settings_MorningSessionReminderHour")]
        public int MorningSessionReminderHour { get; set; }

        [RemoteConfigMapping(18, MappingPath = "Settings_EveningSessionReminderHour")]
        public int EveningSessionReminderHour { get; set; }

        [RemoteConfigMapping(12, MappingPath = "Settings_ReminderCutoffHour")]
        public int ReminderCutoffHour { get; set; }

        /// <summary>
        /// 60 seconds is one minute.
        /// </summary>
        [RemoteConfigMapping(60, MappingPath = "Settings_GALDALINHttpClientTimeoutInSeconds")]
        public int GALDALINHttpClientTimeoutInSeconds { get; set; }

        /// <summary>
        /// With a 1-minute interval and 100 attempts, if every attempt waits the full interval, the
        /// last one comes about 99 minutes after the first.
        /// </summary>
        [RemoteConfigMapping(1, MappingPath = "Settings_RequestRetryIntervalMinutes")]
        public int RequestRetryIntervalMinutes { get; set; }

        [RemoteConfigMapping(100, MappingPath = "Settings_RequestRetryMaxAttempts")]
        public int RequestRetryMaxAttempts { get; set; }

        /// <summary>
        /// The five SuppressTutorial flags all default to false, and each has its own key.
        /// </summary>
        [RemoteConfigMapping(false, MappingPath = "Settings_SuppressTutorialForPredefinedWorkouts")]
        public bool SuppressTutorialForPredefinedWorkouts { get; set; }

        [RemoteConfigMapping(false, MappingPath = "Settings_SuppressTutorialForDashboard")]
        public bool SuppressTutorialForDashboard { get; set; }

        [RemoteConfigMapping(false, MappingPath = "Settings_SuppressTutorialForTrackAnActivity")]
        public bool SuppressTutorialForTrackAnActivity { get; set; }

        [RemoteConfigMapping(false, MappingPath = "Settings_SuppressTutorialForActivityTracked")]
        public bool SuppressTutorialForActivityTracked { get; set; }

        [RemoteConfigMapping(false, MappingPath = "Settings_SuppressTutorialForBookASession")]
        public bool SuppressTutorialForBookASession { get; set; }

        /// <summary>
        /// This notice flag defaults to false, matching the tutorial flags above it.
        /// </summary>
        [RemoteConfigMapping(false, MappingPath = "Settings_SupressNoticeForMigration")]
        public bool SupressNoticeForMigration { get; set; }

        /// <summary>
        /// The allowed height range is 1 to 272 centimetres.
        /// </summary>
        [RemoteConfigMapping(1, MappingPath = "Settings_ProfileMinimumHeightInCentimeters")]
        public int ProfileMinimumHeightInCentimeters { get; set; }

        [RemoteConfigMapping(272, MappingPath = "Settings_ProfileMaximumHeightInCentimeters")]
        public int ProfileMaximumHeightInCentimeters { get; set; }

        /// <summary>
        /// The default height of 165 cm and the 65-inch default below agree: 165 / 2.54 ≈ 64.96.
        /// They are separate keys, so changing one remotely does not update the other.
        /// </summary>
        [RemoteConfigMapping(165, MappingPath = "Settings_ProfileDefaultHeightInCentimeters")]
        public int ProfileDefaultHeightInCentimeters { get; set; }

        [RemoteConfigMapping(65, MappingPath = "Settings_ProfileDefaultHeightInInches")]
        public int ProfileDefaultHeightInInches { get; set; }

        [RemoteConfigMapping(1, MappingPath = "Settings_ProfileMinimumWeightInPounds")]
        public int ProfileMinimumWeightInPounds { get; set; }

        /// <summary>
        /// The allowed weight range is 1 to 1000 pounds.
        /// </summary>
        [RemoteConfigMapping(1000, MappingPath = "Settings_ProfileMaximumWeightInPounds")]
        public int ProfileMaximumWeightInPounds { get; set; }

        /// <summary>
        /// The default of 150 lb and the 68 kg default below agree: 150 × 0.4536 ≈ 68.04. They are
        /// independent keys, like the height pair.
        /// </summary>
        [RemoteConfigMapping(150, MappingPath = "Settings_ProfileDefaultWeightInPounds")]
        public int ProfileDefaultWeightInPounds { get; set; }

        [RemoteConfigMapping(68, MappingPath = "Settings_ProfileDefaultWeightInKilograms")]
        public int ProfileDefaultWeightInKilograms { get; set; }

        /// <summary>
        /// 168 hours is seven days.
        /// </summary>
        [RemoteConfigMapping(168, MappingPath = "Settings_UserDetailsCacheExpirationHours")]
        public int UserDetailsCacheExpirationHours { get; set; }

        /// <summary>
        /// NetpulseMigrationCachingLifespanInDays above is a separate setting from this flag.
        /// </summary>
        [RemoteConfigMapping(false, MappingPath = "Settings_AlwaysTryNetpulseMigration")]
        public bool AlwaysTryNetpulseMigration { get; set; }

        /// <summary>
        /// The four data reload times all default to 10 minutes.
        /// </summary>
        [RemoteConfigMapping(10, MappingPath = "Settings_PredefinedWorkoutsDataReloadTimeInMinutes")]
        public int PredefinedWorkoutsDataReloadTimeInMinutes { get; set; }

        [RemoteConfigMapping(10, MappingPath = "Settings_WorkoutVideosDataReloadTimeInMinutes")]
        public int WorkoutVideosDataReloadTimeInMinutes { get; set; }

        [RemoteConfigMapping(10, MappingPath = "Settings_BookASessionDataReloadTimeInMinutes")]
        public int BookASessionDataReloadTimeInMinutes { get; set; }

        [RemoteConfigMapping(10, MappingPath = "Settings_ActivityListDataReloadTimeInMinutes")]
        public int ActivityListDataReloadTimeInMinutes { get; set; }

        /// <summary>
        /// 500 milliseconds is half a second.
        /// </summary>
        [RemoteConfigMapping(500, MappingPath = "Settings_PredictiveLocationSearchThrottleIntervalInMilliseconds")]
        public int PredictiveLocationSearchThrottleIntervalInMilliseconds { get; set; }

        /// <summary>
        /// The weekly targets of 75, 150 and 225 minutes rise in steps of 75.
        /// </summary>
        [RemoteConfigMapping(75, MappingPath = "Settings_WeeklyBeginnerExerciseMinutes")]
        public int WeeklyBeginnerExerciseMinutes { get; set; }
  
        [RemoteConfigMapping(150, MappingPath = "Settings_WeeklyIntermediateExerciseMinutes")]
        public int WeeklyIntermediateExerciseMinutes { get; set; }

        [RemoteConfigMapping(225, MappingPath = "Settings_WeeklyAdvancedExerciseMinutes")]
        public int WeeklyAdvancedExerciseMinutes { get; set; }

        /// <summary>
        /// Each monthly target is four times its weekly one: 75 × 4 = 300, 150 × 4 = 600 and 225 ×
        /// 4 = 900. They are independent keys, so changing a weekly value does not update the
        /// monthly one.
        /// </summary>
        [RemoteConfigMapping(300, MappingPath = "Settings_MonthlyBeginnerExerciseMinutes")]
        public int MonthlyBeginnerExerciseMinutes { get; set; }

        [RemoteConfigMapping(600, MappingPath = "Settings_MonthlyIntermediateExerciseMinutes")]
        public int MonthlyIntermediateExerciseMinutes { get; set; }

        [RemoteConfigMapping(900, MappingPath = "Settings_MonthlyAdvancedExerciseMinutes")]
        public int MonthlyAdvancedExerciseMinutes { get; set; }
        
        /// <summary>
        /// This flag defaults to false, while the three flags after it default to true.
        /// </summary>
        [RemoteConfigMapping(false, MappingPath = "Settings_SuppressReferAFriendCTA")]
        public bool SuppressReferAFriendCTA { get; set; }
        
        [RemoteConfigMapping(true, MappingPath = "Settings_EnableCameraBarcodeReaderRegexFilter")]
        public bool EnableCameraBarcodeReaderRegexFilter { get; set; }
        
        [RemoteConfigMapping(true, MappingPath = "Settings_CanDisplayBiggestLoserLogo")]
        public bool CanDisplayBiggestLoserLogo { get; set; }
        
        [RemoteConfigMapping(true, MappingPath = "Settings_SeparateClubAndMembershipSupport")]
        public bool SeparateClubAndMembershipSupport { get; set; }

        /// <summary>
        /// The (double) cast makes the attribute's default a double to match the property type,
        /// instead of an int literal.
        /// </summary>
        [RemoteConfigMapping((double)12, MappingPath = "Settings_BadgeCounterUpdateIntervalInHours")]
        public double BadgeCounterUpdateIntervalInHours { get; set; }

        /// <summary>
        /// The cast does the same here: the default of 1 is given as a double.
        /// </summary>
        [RemoteConfigMapping((double)1, MappingPath = "Settings_InboxMessageLiveCounterUpdateIntervalInMinutes")]
        public double InboxMessageLiveCounterUpdateIntervalInMinutes { get; set; }

        /// <summary>
        /// The check-in and club capacity lifespans are 1 minute each, far shorter than most
        /// lifespans here. Billing history uses 10 minutes.
        /// </summary>
        [RemoteConfigMapping(1, MappingPath = "Settings_GetCheckInsHistoryCachingLifespanInMinutes")]
        public int GetCheckInsHistoryCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(10, MappingPath = "Settings_GetBillingHistoryCachingLifespanInMinutes")]
        public int GetBillingHistoryCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(1, MappingPath = "Settings_GetClubCapacityHistoryCachingLifespanInMinutes")]
        public int GetClubCapacityHistoryCachingLifespanInMinutes { get; set; }

        /// <summary>
        /// The name gives no unit for this value of 3.
        /// </summary>
        [RemoteConfigMapping(3, MappingPath = "Settings_InboxMessagePermissionRequestInterval")]
        public int InboxMessagePermissionRequestInterval { get; set; }

        /// <summary>
        /// BaseHost and CdeHost both default to null.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_BaseHost")]
        public string BaseHost { get; set; }

        /// <summary>
        /// 3 minutes.
        /// </summary>
        [RemoteConfigMapping(3, MappingPath = "Settings_LiveWorkoutsScheduleCachingLifespanInMinutes")]
        public int LiveWorkoutsScheduleCachingLifespanInMinutes { get; set; }
        
        /// <summary>
        /// These two keytag durations, 120 and 180, have no unit in their names. The questionnaire
        /// delay between them defaults to 0.
        /// </summary>
        [RemoteConfigMapping(120, MappingPath = "Settings_KeytagScreenExpirationDuration")]
        public int KeytagScreenExpirationDuration { get; set; }
        
        [RemoteConfigMapping(0, MappingPath = "Settings_KeyTagQuestionnaireExpirationDelay")]
        public int KeyTagQuestionnaireExpirationDelay { get; set; }
        
        [RemoteConfigMapping(180, MappingPath = "Settings_WatchKeytagExpirationDuration")]
        public int WatchKeytagExpirationDuration { get; set; }

        /// <summary>
        /// 720 minutes is 12 hours.
        /// </summary>
        [RemoteConfigMapping(720, MappingPath = "Settings_ListOfUpgradableOffersCachingLifespanInMinutes")]
        public int ListOfUpgradableOffersCachingLifespanInMinutes { get; set; }

        [RemoteConfigMapping(3, MappingPath = "Settings_DashboardInboxMessagesListViewShownItemsCount")]
        public int DashboardInboxMessagesListViewShownItemsCount { get; set; }

        /// <summary>
        /// The default is a full club identifier in "galdalin:clubs:" form. An override must use the
        /// same prefixed format.
        /// </summary>
        [RemoteConfigMapping("galdalin:clubs:12de4c63-c284-11e8-999a-a511d4663031", MappingPath = "Settings_CrowdMeterDefaultGaldalinClubId")]
        public string CrowdMeterDefaultGaldalinClubId { get; set; }
        
        /// <summary>
        /// The default is 120.
        /// </summary>
        [RemoteConfigMapping(120, MappingPath = "Settings_InClubJoinCacheExpirationTimeMin")]
        public int InClubJoinCacheExpirationTimeMin { get; set; }

        [RemoteConfigMapping(null, MappingPath = "Settings_AmenitiesMappingsLocalized")]
        public string AmenitiesMappingsLocalized { get; set; }

        /// <summary>
        /// 365 days.
        /// </summary>
        [RemoteConfigMapping(365, MappingPath = "Settings_FitbitTokenCachingLifespanInDays")]
        public int FitbitTokenCachingLifespanInDays { get; set; }
        
        /// <summary>
        /// The four social sharing values default to null and have separate keys.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_SocialSharingBackgroundWorkout")]
        public string SocialSharingBackgroundWorkout { get; set; }
        
        [RemoteConfigMapping(null, MappingPath = "Settings_SocialSharingBackgroundWeek")]
        public string SocialSharingBackgroundWeek { get; set; }
        
        [RemoteConfigMapping(null, MappingPath = "Settings_SocialSharingBackgroundMonth")]
        public string SocialSharingBackgroundMonth { get; set; }
        
        [RemoteConfigMapping(null, MappingPath = "Settings_SocialSharingDidItIcon")]
        public string SocialSharingDidItIcon { get; set; }
        
        [RemoteConfigMapping(null, MappingPath = "Settings_CdeHost")]
        public string CdeHost { get; set; }

        /// <summary>
        /// JSON of the live stream (LiveStreamingDTO); null until the remote configuration supplies it.
        /// </summary>
        [RemoteConfigMapping(null, MappingPath = "Settings_LiveStreamingData")]
        public string LiveStreamingData { get; set; }

        /// <summary>
        /// The attribute arguments span several lines. The default includes typographic quotation
        /// marks and an emoji; in a .NET string the emoji takes two UTF-16 code units, a surrogate
        /// pair.
        /// </summary>
        [RemoteConfigMapping(
            "Hey there! We want to help you with your fitness and app journey, so on the next screen opt-in by selecting ‘Allow Tracking’ to help us give you the best guidance 👍",
            MappingPath = "Settings_AppTrackingPopupMessage"
        )]
        public string AppTrackingPopupMessage { get; set; }

        /// <summary>
        /// The title defaults to an empty string while the message above has full text.
        /// </summary>
        [RemoteConfigMapping("", MappingPath = "Settings_AppTrackingPopupTitle")]
        public string AppTrackingPopupTitle { get; set; }
        
        /// <summary>
        /// 240 minutes is 4 hours.
        /// </summary>
        [RemoteConfigMapping(240, MappingPath = "Settings_PerksDataCachingLifespanInMinutes")]
        public int PerksDataCachingLifespanInMinutes { get; set; }
    }
}
