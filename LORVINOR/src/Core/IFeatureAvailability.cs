/*
 * Declares the switches the app reads to decide which pages, buttons, integrations and upgrade
 * paths to offer. Every member is a getter except UserCanUpgrade, which takes an upgrade
 * eligibility response, so its answer can differ from call to call. LoginFlowMode and
 * DashboardCTAMode carry an enum value rather than a plain on or off state. Implementations decide
 * how each answer is worked out; callers only read them.
 */
using LORVINOR.Models;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    /// <summary>
    /// Every flag returns a response object rather than a bare bool, so callers can read more than
    /// the on or off state.
    /// </summary>
    public interface IFeatureAvailability
    {
        /// <summary>
        /// These are getter-only properties, so code holding this interface can read a flag but can
        /// never set one; any change to a flag's value has to happen inside the implementation.
        /// </summary>
        IsFeatureAvailableResponse ShowDebugPage { get; }
        IsFeatureAvailableResponse EnableGearsAnimation { get; }

        IsFeatureAvailableResponse ShowWorkoutsTab { get; }

        IsFeatureAvailableResponse ShowPFClassesPage { get; }

        IsFeatureAvailableResponse ShowFindClubPage { get; }

        /// <summary>
        /// Unlike the other flags, this one depends on the eligibility passed in.
        /// </summary>
        IsFeatureAvailableResponse UserCanUpgrade(UpgradeEligibilityResponse eligibility);

        IsFeatureAvailableResponse NonMemberExperience { get; }

        IsFeatureAvailableResponse ShowLiveStreamingPageWithWorkouts { get; }

        IsFeatureAvailableResponse ShowReferAFriendPage { get; }

        /// <summary>
        /// A flag is only a read of current state, so a caller that keeps the response can be
        /// looking at an older value than the one the next read would return.
        /// </summary>
        IsFeatureAvailableResponse PreviewMode { get; }

        /// <summary>
        /// These two return the chosen mode instead of only an available flag.
        /// </summary>
        FeatureStatusResponse<LoginFlowMode> LoginFlowMode { get; }

        /// <summary>
        /// In the DashboardCTAMode enum, NativeCTA is an alias of RemoteNative (3) and
        /// HomeWorkInsightsView is an alias of HomeWorkIns (2). A mode of 3 therefore compares
        /// equal to both RemoteNative and NativeCTA, so a switch on this mode must not list two
        /// aliases as separate cases.
        /// </summary>
        FeatureStatusResponse<DashboardCTAMode> DashboardCTAMode { get; }

        IsFeatureAvailableResponse ShowCheckInHistoryPage { get; }

        IsFeatureAvailableResponse ShowClubTour { get; }

        IsFeatureAvailableResponse VimeoLiveStream { get; }

        IsFeatureAvailableResponse NewActivityTrack { get; }

        IsFeatureAvailableResponse ShowBillingInfoPage { get; }

        IsFeatureAvailableResponse EnableBlackCardGuest { get; }

        IsFeatureAvailableResponse ShowQrCodeScanner { get; }

        /// <summary>
        /// This is a separate flag from ShowQrCodeScanner, so the interface does not tie the two
        /// together; any rule between them is up to the implementation.
        /// </summary>
        IsFeatureAvailableResponse OpenBrowserOnQrCodeScanner { get; }

        IsFeatureAvailableResponse ShowAgreementInfoPage { get; }

        IsFeatureAvailableResponse ShowJoinPage { get; }

        IsFeatureAvailableResponse ShowPFWelcomePacketPage { get; }

        IsFeatureAvailableResponse ShowActivityHistoryPage { get; }

        IsFeatureAvailableResponse ShowSubscriptionInfoPage { get; }

        IsFeatureAvailableResponse ShowClubCapacityPage { get; }

        IsFeatureAvailableResponse ShowAppSupportPage { get; }

        IsFeatureAvailableResponse ShowFAQPage { get; }

        IsFeatureAvailableResponse ShowClubAndMemberSupportPage { get; }

        IsFeatureAvailableResponse IsDebug { get; }

        /// <summary>
        /// AvailableCulture holds only two values, English (0) and Spanish (1). Its other names are
        /// aliases of those two and carry the same culture strings.
        /// </summary>
        IsFeatureAvailableResponse EnableLocalization { get; }

        IsFeatureAvailableResponse ShowClubCapacityIndicator { get; }

        IsFeatureAvailableResponse EnableInAppMessages { get; }

        IsFeatureAvailableResponse ShowMyMembershipPage { get; }

        IsFeatureAvailableResponse ShowAddGymMembershipPage { get; }

        IsFeatureAvailableResponse ShowLinkMyGymMembershipPage { get; }

        IsFeatureAvailableResponse ShowAddDigitalMembershipPage { get; }

        IsFeatureAvailableResponse ShowKeytagButton { get; }

        IsFeatureAvailableResponse FacebookKit { get; }

        IsFeatureAvailableResponse BranchIOAnalytics { get; }

        IsFeatureAvailableResponse ShowKeytagQuestionnaire { get; }

        IsFeatureAvailableResponse ShowPremiumLibraryPage { get; }

        IsFeatureAvailableResponse ShowLiveWorkoutsBottomLink { get; }

        IsFeatureAvailableResponse ShowPremiumContentPage { get; }

        IsFeatureAvailableResponse ShowDigitalMembershipButtonOnLogin { get; }

        IsFeatureAvailableResponse ShowDigitalMembershipStatus { get; }

        IsFeatureAvailableResponse ShowClubSectionOnMembership { get; }
        /// <summary>
        /// Declared right after the club section flag with no blank line between them.
        /// </summary>
        IsFeatureAvailableResponse ShowPFAndReebokPerks { get; }

        /// <summary>
        /// HealthKit and Fitbit each have their own flag, so one can be on while the other is off.
        /// </summary>
        IsFeatureAvailableResponse HealthKitAvailable { get; }

        IsFeatureAvailableResponse FitbitAvailable { get; }

        IsFeatureAvailableResponse BlackCardToMembershipPlusUpgrade { get; }

        IsFeatureAvailableResponse ClassicToMembershipPlusUpgrade { get; }

        IsFeatureAvailableResponse NonMemberToTrialUpgrade { get; }

        IsFeatureAvailableResponse TrialToMembershipPlusUpgrade { get; }

        IsFeatureAvailableResponse ClassicPlusToMembershipPlusUpgrade { get; }

        /// <summary>
        /// The upgrade flags above each cover one path from a current tier to a higher one.
        /// </summary>
        IsFeatureAvailableResponse PfBundleUpgrades { get; }

        IsFeatureAvailableResponse ShowIAPunsubscribeDialog { get; }

        IsFeatureAvailableResponse AutoConfirmSubscriptionFlowOnStart { get; }

        IsFeatureAvailableResponse ShowSubscriptionInfoPageForIAPMembers { get; }

        /// <summary>
        /// Each flag is read on its own, so a feature that needs two of them has to check both.
        /// </summary>
        IsFeatureAvailableResponse EnableExtendedMemberId { get; }

        IsFeatureAvailableResponse ShowCrowdMeter { get; }

        IsFeatureAvailableResponse ShowPaymentHistoryPage { get; }

        IsFeatureAvailableResponse ShowWorkoutFilterPage { get; }

        IsFeatureAvailableResponse EnableWorkoutFilterAnalytics { get; }

        IsFeatureAvailableResponse ShowNewWorkoutsMainPage { get; }

        IsFeatureAvailableResponse EnableChromeCaste { get; }

        IsFeatureAvailableResponse EnableAppTrackingPrompt { get; }

        IsFeatureAvailableResponse EnableTrainersWorkaround { get; }

        IsFeatureAvailableResponse EnableSocialSharing { get; }

        IsFeatureAvailableResponse EnableFirebasePerformance { get; }

        IsFeatureAvailableResponse EnableNewKeyTag { get; }

        IsFeatureAvailableResponse ShowPromotions { get; }

        /// <summary>
        /// This is kept apart from ShowPromotions, so the interface allows a promotion to be active
        /// while promotions are hidden, or the reverse.
        /// </summary>
        IsFeatureAvailableResponse HasActivePromotion { get; }

        IsFeatureAvailableResponse ShowNewPerks { get; }

        /// <summary>
        /// ShowNewPerks and ShowPerksBanner are separate flags, so the banner can be switched on or
        /// off independently of the new perks.
        /// </summary>
        IsFeatureAvailableResponse ShowPerksBanner { get; }
    }
}
