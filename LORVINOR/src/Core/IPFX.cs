/*
 * Declares the GALDALIN service surface the app calls, covering clubs, offers, memberships,
 * activities, workouts, billing, profile and referrals. Most members return
 * GALDALINServicesResponse<T>, which carries the value along with its source, an error flag and
 * the HTTP status code. BaseGALDALINServices builds it that way for the agreement preview: a
 * non-OK reply gives a null value with IsError set, and a thrown exception gives a null value with
 * the exception, using Source.Service for a cancelled task and Source.Unknown otherwise. Members
 * returning a bare value carry none of this.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.DTO.GALDALIN.CdeService;
using static LORVINOR.Models.DTO.GALDALIN.MobileService.MobileServiceDTOExtensions;
using MemberProfile = LORVINOR.Models.MemberProfile;
using MobileService = LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    /// <summary>
    /// The GALDALIN services as callers reach them through Dependencies.GALDALINServices;
    /// BaseGALDALINServices implements it.
    /// </summary>
    public interface IPFX
    {
        Task<ObservableCollection<BffBaseClub>> GetClubs(string lat, string lon, string searchQuery);
        /// <summary>
        /// The one-argument overload takes no occupancy choice. The two-argument one takes a
        /// nullable flag, so null, true and false are three distinct inputs.
        /// </summary>
        Task<BffExtendedClub> GetClubInfo(string galdalinClubId);
        Task<BffExtendedClub> GetClubInfo(string galdalinClubId, bool? includeOccupancy);
        Task<GALDALINServicesResponse<BffSingleOffer>> GetOffer(string galdalinOfferId);
        Task<GALDALINServicesResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId);
        string DashboardCtaUrl { get; }
        void InitializeServices();
        /// <summary>
        /// Takes the same BffUserDetails type that GetUserDetails returns.
        /// </summary>
        void InitializeCachingServices(BffUserDetails userDetails);
        void ClearEventSubscriptions();
        Task<bool> PostSupportRequest(SupportRequest supportRequest);
        /// <summary>
        /// Besides the returned task, the caller may pass a callback that receives a
        /// CachingResponse&lt;ReferralResponse&gt;. Both the callback and autoReset default to
        /// null, so plain callers can omit them.
        /// </summary>
        Task<GALDALINServicesResponse<ReferralResponse>> GetReferralsForUser(Action<CachingResponse<ReferralResponse>> referralFetchCompleted = null, bool? autoReset = null);
        Task CreateReferralsResponse();
        Task<GALDALINServicesResponse<LoyaltyDashboardResponse>> GetLoyaltyDashboard();
        Task<GALDALINServicesResponse<BffPerks>> GetPerks(bool includePersonalization, IEnumerable<string> openedFeatureFlags);
        string AgreementInfoCacheKeyPrefix { get; }
        Task<GALDALINServicesResponse<string>> GetSSOToken();
        Task<GALDALINServicesResponse<string>> GetExternalLink(string url);
        Task<GALDALINServicesResponse<MemberProfile>> GetProfile(bool fromCacheOnly = false);
        /// <summary>
        /// Every parameter is optional. UpdateProfile(height: 70) leaves weight, goal, experience
        /// and picture null and passes the units as Pound and Inch, so a value in other units needs
        /// its unit passed explicitly.
        /// </summary>
        Task UpdateProfile(double? height = null, double? weight = null, MemberProfile.FitnessGoals? fitnessGoal = null, MemberProfile.FitnessExperiences? fitnessExperience = null, MemberProfile.WeightUnits weightUnit = MemberProfile.WeightUnits.Pound, MemberProfile.HeightUnits heightUnit = MemberProfile.HeightUnits.Inch, byte[] profilePicture = null);
        Task<GALDALINServicesResponse<MobileService.ConvertedDeeplink>> ConvertDeepLinkAsync(string deepLink, MobileService.UrlCategory deepLinkCategory);
        Task<AccountLookupResponse> AccountLookup(string email);
        Task<GALDALINServicesResponse<ActivitySummary>> GetActivitySummary(DateTime? start, DateTime? end);
        /// <summary>
        /// The two overloads differ in more than their input: the paged one wraps a List in
        /// GALDALINServicesResponse, while the date-range one below returns a bare IEnumerable.
        /// </summary>
        Task<GALDALINServicesResponse<List<TrackedActivity>>> GetActivityHistory(int pageNumber, int pageSize);
        Task<IEnumerable<TrackedActivity>> GetActivityHistory(DateTime startDate, DateTime endDate);
        Task<GALDALINServicesResponse<string>> CreateActivity(ActivityEntry activity, bool isActivityUpdate = false);
        Task<GALDALINServicesResponse<string>> CreateRoutineActivity(ActivityEntry activity, bool isActivityUpdate = false, int retryAttemptCount = 0);
        Task<GALDALINServicesResponse<bool>> DeleteActivity(TrackedActivity activity, bool isActivityUpdate = false);
        Task<GALDALINServicesResponse<string>> UpdateActivity(TrackedActivity activity);
        /// <summary>
        /// isNeedForceUpdate defaults to false here and on GetWorkouts,
        /// GetSubscriptionConfigurationsAsync and GetLiveWorkoutsScheduleAsync, but
        /// GetBillingInfoAsync requires it.
        /// </summary>
        Task<GALDALINServicesResponse<List<ExerciseVideo>>> GetExerciseVideos(bool isNeedForceUpdate = false);
        /// <summary>
        /// This overload and the later GetExerciseVideo(string, bool) take the same two values in
        /// opposite order. GetExerciseVideo(true, "w1") binds here, while GetExerciseVideo("w1")
        /// binds to the other with extended false.
        /// </summary>
        Task<GALDALINServicesResponse<ExerciseVideo>> GetExerciseVideo(bool extended, string galdalinWorkoutID);
        void ClearCachedWorkouts();
        Task<GALDALINServicesResponse<List<BlackCardGuestModel>>> GetBlackCardGuestListAsync();
        Task<GALDALINServicesResponse<BlackCardInvitationModel>> GetBlackCardGuestInvitationLinkAsync();
        Task<GALDALINServicesResponse<BlackCardGuestUnlockedModel>> UnlockBlackCardGuestAsync(string galdalinUserId);
        Task<GALDALINServicesResponse<bool>> DeleteBlackCardGuestAsync(string galdalinUserId);
        /// <summary>
        /// The promo-code overload adds one string, and both overloads return a bare collection of
        /// BffMultipleOffer.
        /// </summary>
        Task<ObservableCollection<BffMultipleOffer>> GetAllOffersForClub(string galdalinClubId);
        Task<ObservableCollection<BffMultipleOffer>> GetAllOffersForClub(string galdalinClubId, string promoCode);
        Task<ObservableCollection<BffClassesResponse>> GetClassesForClub(string galdalinClubId, DateTime startDate, DateTime endDate, string attendee);
        /// <summary>
        /// EnrollInClass requires a CancellationToken. UnEnrollInClass and GetHomeClub default
        /// theirs to default, which is CancellationToken.None.
        /// </summary>
        Task<bool> EnrollInClass(string galdalinClubId, string abcEventId, string galdalinMembershipId, CancellationToken cancellationToken);
        Task<bool> UnEnrollInClass(string galdalinClubId, string abcEventId, string galdalinMembershipId, CancellationToken cancellationToken = default);
        Task<BffExtendedClub> GetHomeClub(bool? includeOccupancy, CancellationToken cancellationToken = default);
        Task<BffUserDetails> GetUserDetails(string userCountryCode, string userId, List<MarketingProgramType> programs);
        Task<GALDALINServicesResponse<AgreementInformation>> GetAgreementInfoAsync();
        /// <summary>
        /// The callback is typed on CachingResponse, like the one on GetReferralsForUser, whereas
        /// the billing and check-in history callbacks below receive a GALDALINServicesResponse.
        /// </summary>
        Task<GALDALINServicesResponse<LORVINOR.Models.UpgradeEligibilityResponse>> GetUpgradeMembershipEligibility1Async(Action<CachingResponse<LORVINOR.Models.UpgradeEligibilityResponse>> asyncEligibilityFetchCompleted = null);
        Task<GALDALINServicesResponse<BillingHistory>> GetBillingHistoryAsync(DateTime from, DateTime to, int pageNumber, int pageSize, Action<GALDALINServicesResponse<BillingHistory>> billingHistoryFetchCompleted = null);
        Task<GALDALINServicesResponse<CheckInsHistory>> GetCheckInsHistoryAsync(DateTime from, DateTime to, int pageNumber, int pageSize, Action<GALDALINServicesResponse<CheckInsHistory>> checkInsHistoryFetchCompleted = null);
        /// <summary>
        /// The report methods take the already-loaded models alongside the date range, and the
        /// check-in one also takes a home club number. Both return a Stream.
        /// </summary>
        Task<GALDALINServicesResponse<Stream>> GenerateBillingHistoryReportAsync(DateTime from, DateTime to, IEnumerable<BillingHistoryModel> billingHistoryModels);
        Task<GALDALINServicesResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync();
        Task<GALDALINServicesResponse<PaymentMethods>> GetPaymentMethodsAsync();
        Task<GALDALINServicesResponse<bool>> UpdateBillingInfoAsync(UpdateBillingInfoRequest updateBillingInfoRequest);
        Task<GALDALINServicesResponse<bool>> UpdateAccountInfo(BffAccountUpdateRequest userName);
        Task<GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(ObservableCollection<string> offerIds);
        /// <summary>
        /// CreateAccount names Models.CreateAccountResponse in full, while SetPassword's bare
        /// CreateAccountResponse is resolved through the using directives, so the two may be
        /// different types.
        /// </summary>
        Task<Models.CreateAccountResponse> CreateAccount(string firstName, string lastName, string email, string password, bool alwaysTry = false);
        Task<CreateAccountResponse> SetPassword(string email, string password, bool alwaysTry = false);
        Task<UserMigrationStatus> MigrateUser(string email, bool alwaysTry = false);
        /// <summary>
        /// The two-argument overload returns a bare MembershipLinkingResult. Adding a birth year
        /// returns it wrapped, as ReLinkMembershipAsync does with the same three inputs.
        /// </summary>
        Task<MembershipLinkingResult> LinkMembership(string abcBarcode, string abcPostalCode);
        Task<GALDALINServicesResponse<MembershipLinkingResult>> LinkMembership(string abcBarcode, string abcPostalCode, string abcBirthYear);
        /// <summary>
        /// ActivityDataChanged carries no data, so a handler gets nothing about the change from its
        /// arguments. ProfileDataChanged hands over the MemberProfile.
        /// </summary>
        event EventHandler ActivityDataChanged;
        event EventHandler<MemberProfile> ProfileDataChanged;
        Task<GALDALINServicesResponse<Workouts>> GetWorkouts(bool isNeedForceUpdate = false);
        Task<GALDALINServicesResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(DateTime startOfMonth, DateTime endOfMonth, DateTime startOfWeek, DateTime endOfWeek);
        Task<GALDALINServicesResponse<List<Sport>>> GetSportsDefinitions();
        Task<GALDALINServicesResponse<ExerciseVideo>> GetExerciseVideo(string galdalinWorkoutID, bool extended = false);
        bool UserFitnessProfileIsSetUp { get; }
        Task<Xamarin.Forms.ImageSource> GetProfilePhoto();
        bool UserHasAlreadyBeenPresentedProfileWizard(string userId, bool logThisUser = true);
        Task SyncExternalIntegrationProfileData(WearableKey wearableType, MobileService.Height height, MobileService.Weight weight);
        Task SyncExternalIntegrationActivity(WearableKey wearableType, WearableActivity activity);
        Task<GALDALINServicesResponse<Stream>> DownloadDocumentAsync(string contractId);
        Task<GALDALINServicesResponse<Stream>> GetAgreementDocument(string galdalinOfferId);
        void ClearCachedVerifyUpgradeEligibility();
        Task<GALDALINServicesResponse<BillingInfoDetails>> GetBillingInfoAsync(bool isNeedForceUpdate);
        Task<GALDALINServicesResponse<ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationsAsync(bool isNeedForceUpdate = false);
        Task<GALDALINServicesResponse<BffDigitalMembershipCreatedResponse>> SyncSubscriptionAsync(AbstractBffSubscription subscription);
        Task<GALDALINServicesResponse<Stream>> GenerateCheckinsReportAsync(string homeClubNumber, DateTime from, DateTime to, IEnumerable<CheckInModel> checkInModels);
        Task<GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>> GetLiveWorkoutsScheduleAsync(bool isNeedForceUpdate = false);
        Task<GALDALINServicesResponse<MembershipLinkingResult>> ReLinkMembershipAsync(string barcode, string postalCode, string birthYear);
        /// <summary>
        /// Reports only a bool, so the reason for a false is not carried in its result.
        /// </summary>
        Task<bool> PostUpgradeAsync(string galdalinOfferId);
        Task<GALDALINServicesResponse<PredefinedRoutine>> GetPredefinedWorkout(string galdalinWorkoutID);
    }
}
