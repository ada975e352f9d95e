/*
 * Exposes the app's feature switches as properties. Most read one boolean toggle from the current
 * AppConfiguration through GetExtendedFeatureFlag and wrap it in an IsFeatureAvailableResponse. A
 * few also check the environment name or the runtime platform, and UserCanUpgrade also checks an
 * eligibility response. LoginFlowMode and DashboardCTAMode pick one enum value from several
 * toggles by priority. Answers are computed on every read, so they follow whatever the
 * configuration holds at that moment. The static AssertFeatureAvailability links pages to these
 * properties by name: it reads a type's RequiredFeaturesAttribute strings and looks each one up by
 * reflection on Dependencies.FeatureAvailability.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace LORVINOR.Core;
/// <summary>
/// Most members are virtual so a subclass can replace single answers. EnableLocalization,
/// HealthKitAvailable, FitbitAvailable, ShowReferAFriendPage, LoginFlowMode and DashboardCTAMode
/// are not virtual and cannot be overridden.
/// </summary>
public class FeatureAvailability : IFeatureAvailability {
    /// <summary>
    /// Created once per instance and shared by every flag read; it evaluates a toggle expression
    /// against the configuration passed to it.
    /// </summary>
    readonly ExtendedPropertyProvider propertyProvider;

    public FeatureAvailability() {
        propertyProvider = new ExtendedPropertyProvider();
    }

    /// <summary>
    /// True only when the environment is Development or NonProd and the toggle is also on. Because
    /// of the short-circuit, other environments never read the toggle, so they get false even
    /// without a configuration.
    /// </summary>
    public virtual IsFeatureAvailableResponse ShowDebugPage =>
        new(((Environment.EnvironmentName == "Development" || Environment.EnvironmentName == "NonProd") && GetExtendedFeatureFlag(x => x.FeatureToggles.ShowDebugPage)));

    /// <summary>
    /// Like the properties below, this builds a new response with no Message on every read. Any
    /// member that calls GetExtendedFeatureFlag throws InvalidOperationException when
    /// AppConfiguration.Current is not an AppConfiguration, including when it is null.
    /// </summary>
    public virtual IsFeatureAvailableResponse EnableGearsAnimation => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableGearsAnimation));

    public virtual IsFeatureAvailableResponse ShowWorkoutsTab => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowWorkoutsTab));

    public virtual IsFeatureAvailableResponse ShowPFClassesPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowPFClassesPage));
    public virtual IsFeatureAvailableResponse ShowFindClubPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowFindClubPage));
    public virtual IsFeatureAvailableResponse NonMemberExperience => new(GetExtendedFeatureFlag(x => x.FeatureToggles.NonMemberExperience));
    public virtual IsFeatureAvailableResponse ShowLiveStreamingPageWithWorkouts => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowLiveStreamingPageWithWorkouts));
    public virtual IsFeatureAvailableResponse ShowCheckInHistoryPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowCheckInHistoryPage));
    public virtual IsFeatureAvailableResponse ShowClubTour => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowClubTour));
    public virtual IsFeatureAvailableResponse VimeoLiveStream => new(GetExtendedFeatureFlag(x => x.FeatureToggles.VimeoLiveStream));
    public virtual IsFeatureAvailableResponse NewActivityTrack => new(GetExtendedFeatureFlag(x => x.FeatureToggles.NewActivityTrack));
    public virtual IsFeatureAvailableResponse EnableBlackCardGuest => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableBlackCardGuest));
    public virtual IsFeatureAvailableResponse ShowBillingInfoPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowBillingInfoPage));
    public virtual IsFeatureAvailableResponse ShowAgreementInfoPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowAgreementInfoPage));
    public virtual IsFeatureAvailableResponse ShowJoinPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowJoinPage));
    public virtual IsFeatureAvailableResponse ShowSubscriptionInfoPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowSubscriptionInfoPage));
    public virtual IsFeatureAvailableResponse ShowPFWelcomePacketPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowPFWelcomePacketPage));
    /// <summary>
    /// Reads the QrCodeScanner toggle, not one named after the property. RequiredFeatures strings
    /// must use the property name, ShowQrCodeScanner.
    /// </summary>
    public virtual IsFeatureAvailableResponse ShowQrCodeScanner => new(GetExtendedFeatureFlag(x => x.FeatureToggles.QrCodeScanner));
    public virtual IsFeatureAvailableResponse PreviewMode => new(GetExtendedFeatureFlag(x => x.FeatureToggles.PreviewMode));
    /// <summary>
    /// Backed by the QrCodeScanner_RedirectToURL toggle, so it can be on or off independently of
    /// ShowQrCodeScanner.
    /// </summary>
    public virtual IsFeatureAvailableResponse OpenBrowserOnQrCodeScanner => new(GetExtendedFeatureFlag(x => x.FeatureToggles.QrCodeScanner_RedirectToURL));
    public virtual IsFeatureAvailableResponse ShowActivityHistoryPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowActivityHistoryPage));
    public virtual IsFeatureAvailableResponse ShowClubCapacityPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowClubCapacityPage));
    public virtual IsFeatureAvailableResponse ShowClubCapacityIndicator => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowClubCapacityIndicator));
    public virtual IsFeatureAvailableResponse EnableInAppMessages => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableInAppMessages));
    public virtual IsFeatureAvailableResponse ShowAppSupportPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowAppSupportPage));
    public virtual IsFeatureAvailableResponse ShowFAQPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowFAQPage));
    public virtual IsFeatureAvailableResponse ShowClubAndMemberSupportPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowClubAndMemberSupportPage));
    public virtual IsFeatureAvailableResponse ShowKeytagButton => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowKeytagButton));
    public virtual IsFeatureAvailableResponse FacebookKit => new(GetExtendedFeatureFlag(x => x.FeatureToggles.FacebookKit));
    /// <summary>
    /// The toggle is spelled BranchIOAnalitics, while lookups by name in AssertFeatureAvailability
    /// use the property name BranchIOAnalytics.
    /// </summary>
    public virtual IsFeatureAvailableResponse BranchIOAnalytics => new(GetExtendedFeatureFlag(x => x.FeatureToggles.BranchIOAnalitics));
    /// <summary>
    /// Uses the same environment test as ShowDebugPage but reads no toggle, so it never depends on
    /// AppConfiguration.Current.
    /// </summary>
    public virtual IsFeatureAvailableResponse IsDebug => new(Environment.EnvironmentName == "Development" || Environment.EnvironmentName == "NonProd");

    /// <summary>
    /// Not virtual, unlike the neighbouring flags, so subclasses always get the toggle's value.
    /// </summary>
    public IsFeatureAvailableResponse EnableLocalization =>
        new(GetExtendedFeatureFlag(x => x.FeatureToggles.Localization));
    public virtual IsFeatureAvailableResponse ShowMyMembershipPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowMyMembershipPage));
    public virtual IsFeatureAvailableResponse ShowAddGymMembershipPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowAddGymMembershipPage));
    public virtual IsFeatureAvailableResponse ShowLinkMyGymMembershipPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowLinkMyGymMembershipPage));
    public virtual IsFeatureAvailableResponse ShowAddDigitalMembershipPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowAddDigitalMembershipPage));
    public virtual IsFeatureAvailableResponse ShowKeytagQuestionnaire => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowKeytagQuestionnaire));
    public virtual IsFeatureAvailableResponse ShowPremiumLibraryPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowPremiumLibraryPage));
    /// <summary>
    /// Backed by the ShowLiveWorkouts toggle; the property name adds "BottomLink".
    /// </summary>
    public virtual IsFeatureAvailableResponse ShowLiveWorkoutsBottomLink => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowLiveWorkouts));
    public virtual IsFeatureAvailableResponse ShowDigitalMembershipButtonOnLogin => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowDigitalMembershipButtonOnLogin));
    public virtual IsFeatureAvailableResponse ShowDigitalMembershipStatus => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowDigitalMembershipStatus));
    public virtual IsFeatureAvailableResponse ShowClubSectionOnMembership => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowClubSectionOnMembership));
    public virtual IsFeatureAvailableResponse ShowPremiumContentPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowPremiumContentPage));
    public virtual IsFeatureAvailableResponse ShowPFAndReebokPerks => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowPFAndReebokPerks));
    /// <summary>
    /// The toggle is read before the platform test, so a missing configuration throws on every
    /// platform. Example: toggle on while running on Android gives false; toggle on under iOS gives
    /// true.
    /// </summary>
    public IsFeatureAvailableResponse HealthKitAvailable => new(GetExtendedFeatureFlag(x => x.FeatureToggles.HealthKitAvailable) && Device.RuntimePlatform == Device.iOS);
    public IsFeatureAvailableResponse FitbitAvailable => new(GetExtendedFeatureFlag(x => x.FeatureToggles.FitbitAvailable));
    public virtual IsFeatureAvailableResponse BlackCardToMembershipPlusUpgrade => new(GetExtendedFeatureFlag(x => x.FeatureToggles.BlackCardToMembershipPlusUpgrade));
    public virtual IsFeatureAvailableResponse ClassicToMembershipPlusUpgrade => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ClassicToMembershipPlusUpgrade));
    public virtual IsFeatureAvailableResponse NonMemberToTrialUpgrade => new(GetExtendedFeatureFlag(x => x.FeatureToggles.NonMemberToTrialUpgrade));
    public virtual IsFeatureAvailableResponse TrialToMembershipPlusUpgrade => new(GetExtendedFeatureFlag(x => x.FeatureToggles.TrialToMembershipPlusUpgrade));
    public virtual IsFeatureAvailableResponse ClassicPlusToMembershipPlusUpgrade => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ClassicPlusToMembershipPlusUpgrade));
    public virtual IsFeatureAvailableResponse PfBundleUpgrades => new(GetExtendedFeatureFlag(x => x.FeatureToggles.PfBundleUpgrades));
    public virtual IsFeatureAvailableResponse ShowIAPunsubscribeDialog => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowIAPunsubscribeDialog));
    public virtual IsFeatureAvailableResponse AutoConfirmSubscriptionFlowOnStart => new(GetExtendedFeatureFlag(x => x.FeatureToggles.AutoConfirmSubscriptionFlowOnStart));
    public virtual IsFeatureAvailableResponse ShowSubscriptionInfoPageForIAPMembers => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowSubscriptionInfoPageForIAPMembers));
    public virtual IsFeatureAvailableResponse EnableExtendedMemberId => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableExtendedMemberId));
    public virtual IsFeatureAvailableResponse ShowCrowdMeter => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowCrowdMeter));
    public virtual IsFeatureAvailableResponse ShowWorkoutFilterPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowWorkoutFilterPage));
    public virtual IsFeatureAvailableResponse EnableWorkoutFilterAnalytics => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableWorkoutFilterAnalytics));
    public virtual IsFeatureAvailableResponse ShowPaymentHistoryPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowPaymentHistoryPage));
    public virtual IsFeatureAvailableResponse ShowNewWorkoutsMainPage => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowNewWorkoutsMainPage));
    public virtual IsFeatureAvailableResponse EnableChromeCaste => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableChromeCaste));
    public virtual IsFeatureAvailableResponse EnableAppTrackingPrompt => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableAppTrackingPrompt));
    public virtual IsFeatureAvailableResponse EnableTrainersWorkaround => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableTrainersWorkaround));
    public virtual IsFeatureAvailableResponse EnableSocialSharing => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableSocialSharing));
    public virtual IsFeatureAvailableResponse EnableFirebasePerformance => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableFirebasePerformance));
    public virtual IsFeatureAvailableResponse EnableNewKeyTag => new(GetExtendedFeatureFlag(x => x.FeatureToggles.EnableNewKeyTag));
    public virtual IsFeatureAvailableResponse ShowPromotions => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowPromotions));
    public virtual IsFeatureAvailableResponse HasActivePromotion => new(GetExtendedFeatureFlag(x => x.FeatureToggles.HasActivePromotion));
    public virtual IsFeatureAvailableResponse ShowNewPerks => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowNewPerks));
    public virtual IsFeatureAvailableResponse ShowPerksBanner => new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowPerksBanner));

    /// <summary>
    /// Eligible only when the MembershipUpgrade toggle is on, eligibility is non-null, CanUpgrade
    /// is true and GaldalinOfferIds holds at least one entry; any null or empty value yields false
    /// rather than an exception.
    /// </summary>
    public virtual IsFeatureAvailableResponse UserCanUpgrade(LORVINOR.Models.UpgradeEligibilityResponse eligibility) {
        var isEligible = false;
        // The toggle is checked first, so a missing configuration throws before the eligibility
        // argument is looked at. Example: CanUpgrade true with an empty GaldalinOfferIds gives
        // false.
        if (GetExtendedFeatureFlag(x => x.FeatureToggles.MembershipUpgrade)) {
            if (eligibility is not null) {
                if (eligibility.CanUpgrade) {
                    if (eligibility.GaldalinOfferIds is not null) {
                        if (eligibility.GaldalinOfferIds.Any()) {
                            isEligible = true;
                        }
                    }
                }
            }
        }
        return new IsFeatureAvailableResponse(isEligible);
    }

    public IsFeatureAvailableResponse ShowReferAFriendPage =>
        new(GetExtendedFeatureFlag(x => x.FeatureToggles.ShowReferAFriendPage));

    /// <summary>
    /// Chooses one login flow by fixed priority, Guided over Native over Web, and always fills
    /// Message with the reason for the choice.
    /// </summary>
    public FeatureStatusResponse<LoginFlowMode> LoginFlowMode {
        get {
            LoginFlowMode status;
            string message;
            // Guided wins even when EnableNativeLogin is also on; in that case the native toggle
            // is never read.
            if (GetExtendedFeatureFlag(x => x.FeatureToggles.EnableGuidedLogin)) {
                status = Core.LoginFlowMode.Guided;
                message = "Using guided login since it is the highest priority login flow.";
            }
            else if (GetExtendedFeatureFlag(x => x.FeatureToggles.EnableNativeLogin)) {
                status = Core.LoginFlowMode.Native;
                message = "Falling back to native login flow since guided is disabled.";
            }
            else {
                // Web is the default, so it is chosen when both toggles are off.
                status = Core.LoginFlowMode.Web;
                message = "Falling back to web login flow since guided and native are disabled.";
            }
            return new FeatureStatusResponse<LoginFlowMode>(status, message);
        }
    }
    /// <summary>
    /// Returns the first enabled call-to-action in the order RemoteNative, HomeWorkIns,
    /// BiggestLoser, and Default when none is on. Toggles after the first true one are not read,
    /// and Message is left null.
    /// </summary>
    public FeatureStatusResponse<DashboardCTAMode> DashboardCTAMode {
        get {
            if (GetExtendedFeatureFlag(x => x.FeatureToggles.RemoteContentNativeCallToAction)) {
                return new FeatureStatusResponse<DashboardCTAMode>(
                    Core.DashboardCTAMode.RemoteNative);
            }
            if (GetExtendedFeatureFlag(x => x.FeatureToggles.HomeWorkInsCallToAction)) {
                return new FeatureStatusResponse<DashboardCTAMode>(
                    Core.DashboardCTAMode.HomeWorkIns);
            }
            if (GetExtendedFeatureFlag(x => x.FeatureToggles.BiggestLoserCallToAction)) {
                return new FeatureStatusResponse<DashboardCTAMode>(
                    Core.DashboardCTAMode.BiggestLoser);
            }
            return new FeatureStatusResponse<DashboardCTAMode>(
                Core.DashboardCTAMode.Default);
        }
    }

    /// <summary>
    /// Returns true when every named feature on the type is available. Otherwise it reports the
    /// first unavailable one through PFAssert.Fail and returns false without checking the rest.
    /// </summary>
    public static bool AssertFeatureAvailability(Type typeToCheck) {
        // Passing true also collects RequiredFeaturesAttribute instances declared on base classes.
        // A type with none returns true at once.
        var requiredFeaturesAttributes = (RequiredFeaturesAttribute[])Attribute.GetCustomAttributes(typeToCheck, typeof(RequiredFeaturesAttribute), true);
        foreach (var requiredFeaturesAttribute in requiredFeaturesAttributes) {
            foreach (var feature in requiredFeaturesAttribute.Features) {
                // Uses the runtime type of the registered instance, so overrides such as those in
                // FeatureAvailabilityMock decide the answer.
                var type = Dependencies.FeatureAvailability.GetType();
                var propInfo = type.GetProperty(feature);
                // A name with no matching public property, a name differing only in case, or a
                // property of another type is skipped and treated as available. LoginFlowMode and
                // the UserCanUpgrade method therefore can never fail this check.
                if (propInfo != null && propInfo.PropertyType == typeof(IsFeatureAvailableResponse)) {
                    // Invoking the getter evaluates the toggle at this moment, so it can throw
                    // like a direct read would.
                    var featureAvailability = (IsFeatureAvailableResponse)propInfo.GetValue(Dependencies.FeatureAvailability);
                    if (!featureAvailability.IsAvailable) {
                        LORVINOR.Utilities.PFAssert.Fail($"A feature required by this page [{feature}] is not available. [{typeToCheck}]");
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Passes the expression tree itself, not a compiled delegate, to the property provider
    /// together with the current configuration.
    /// </summary>
    bool GetExtendedFeatureFlag(System.Linq.Expressions.Expression<Func<AppConfiguration, bool>> lambda) {
        // The type pattern fails for null as well as for other types, so both reach the exception
        // below.
        if (AppConfiguration.Current is AppConfiguration currentAppConfig) {
            return propertyProvider.Get(lambda, currentAppConfig);
        }
        throw new InvalidOperationException("Current must be of type AppConfiguration.");
    }
}
