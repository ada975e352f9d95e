using System;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LORVINOR.Models.Request; using LORVINOR.Models.Response.BffProfile; using LORVINOR.Models.Global.Profile; using LORVINOR.Models.Global.Online.Payment; using LORVINOR.Models.Response.BffActivities; using LORVINOR.Models.Response.BffCheckIns; using LORVINOR.Models.Request.BffCheckIns; using LORVINOR.Models.Response.BffReferrals; using LORVINOR.Models.Global.Online.Membership; using System.Linq; using LORVINOR.Models.Response.BffDeeplink; using LORVINOR.Models.Global.Onboarding; using LORVINOR.Models.Response.BffClubs; using LORVINOR.Models.Request.BffFavoriteClubs; using LORVINOR.Models.Response.BffSupport; using LORVINOR.Models.Request.BffSupport; using LORVINOR.Models.Response.BffWorkouts; using LORVINOR.Models.Response.BffGuestWaiver; using LORVINOR.Models.Response.BffSurveys; using LORVINOR.Models.Request.BffSurveys; using LORVINOR.Models.Response.BffTrainings; using LORVINOR.Models.Request.BffActivities; using LORVINOR.Models.Response.BffActivitySummary; 

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    #pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IMobileService
    {
        System.Threading.Tasks.Task<FileResponse> GenerateSummaryAgreementAsync(string uri, System.Collections.Generic.Dictionary<string, string> request, string cookies);
        
        System.Threading.Tasks.Task<FileResponse> GenerateSummaryAgreementAsync(string uri, System.Collections.Generic.Dictionary<string, string> request, string cookies, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffProfile.BffProfile>> GetProfileAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffProfile.BffProfile>> GetProfileAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UpdateProfileAsync(LORVINOR.Models.Response.BffProfile.BffProfile body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UpdateProfileAsync(LORVINOR.Models.Response.BffProfile.BffProfile body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> CreateProfileAsync(LORVINOR.Models.Response.BffProfile.BffProfile body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> CreateProfileAsync(LORVINOR.Models.Response.BffProfile.BffProfile body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<RedeemDayPassResponse>> RedeemDayPassAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<RedeemDayPassResponse>> RedeemDayPassAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ClaimDayPassResponse>> ClaimDayPassAsync(ClaimDayPassRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ClaimDayPassResponse>> ClaimDayPassAsync(ClaimDayPassRequest body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffProfile.BffBlackCardGuestUnlockedResponse>> UnlockBcgAsync(string galdalinUserId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffProfile.BffBlackCardGuestUnlockedResponse>> UnlockBcgAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UpdateAccountAsync(LORVINOR.Models.Response.BffProfile.BffAccountUpdateRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UpdateAccountAsync(LORVINOR.Models.Response.BffProfile.BffAccountUpdateRequest body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UpdateDeviceIdAsync(string deviceId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UpdateDeviceIdAsync(string deviceId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> AnonymizeAccountAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> AnonymizeAccountAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffProfile.BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffProfile.BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffPreRegistrationResponse>> SubmitPreRegistrationAsync(LORVINOR.Models.Request.BffProfile.BffPreRegistrationRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffPreRegistrationResponse>> SubmitPreRegistrationAsync(LORVINOR.Models.Request.BffProfile.BffPreRegistrationRequest body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffAccountLookupResponse>> GetAccountStatusAsync(LORVINOR.Models.Request.BffProfile.BffAccountLookupRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffAccountLookupResponse>> GetAccountStatusAsync(LORVINOR.Models.Request.BffProfile.BffAccountLookupRequest body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<FileResponse> GenerateCheckingReportAsync(CheckinHistoryReportRequest body);
        
        System.Threading.Tasks.Task<FileResponse> GenerateCheckingReportAsync(CheckinHistoryReportRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffReferrals.UserReferrals>> GetUserReferralsAsync(bool? autoReset);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffReferrals.UserReferrals>> GetUserReferralsAsync(bool? autoReset, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> CreateReferralsForUserAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> CreateReferralsForUserAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffDeeplink.BffPosUserCreateResponse>> CreatePosUserAndTokenAsync(LORVINOR.Models.Request.BffDeeplink.BffPosUserCreateRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffDeeplink.BffPosUserCreateResponse>> CreatePosUserAndTokenAsync(LORVINOR.Models.Request.BffDeeplink.BffPosUserCreateRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(BffUpgradableOffersListRequest body);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(BffUpgradableOffersListRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<UpgradeEligibilityResponse>> VerifyEligibilityAsync(string galdalinMembershipId);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<UpgradeEligibilityResponse>> VerifyEligibilityAsync(string galdalinMembershipId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UpgradeMembershipAsync(string galdalinMembershipId, GaldalinMembershipUpgradeRequest body);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UpgradeMembershipAsync(string galdalinMembershipId, GaldalinMembershipUpgradeRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> CreateMembershipStatusAlertAsync(MembershipStatusAlertRequest body);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> CreateMembershipStatusAlertAsync(MembershipStatusAlertRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LinkMembershipResponse>> RelinkMembershipAsync(BffReLinkMembershipRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LinkMembershipResponse>> RelinkMembershipAsync(BffReLinkMembershipRequest body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffCheckIns.BffHistoryResponse>> GetHistoryAsync(LORVINOR.Models.Request.BffCheckIns.BffHistorySearchParams body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffCheckIns.BffHistoryResponse>> GetHistoryAsync(LORVINOR.Models.Request.BffCheckIns.BffHistorySearchParams body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<SyncResponseObject>> SyncAsync(AbstractExternalIntegration body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<SyncResponseObject>> SyncAsync(AbstractExternalIntegration body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<FileResponse> DownloadDigitalGuestWaiverPreviewAsync(DigitalGuestWaiverRequest body);
        
        System.Threading.Tasks.Task<FileResponse> DownloadDigitalGuestWaiverPreviewAsync(DigitalGuestWaiverRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ConvertedDeeplink>> ProcessLinkAsync(DraftDeeplink body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ConvertedDeeplink>> ProcessLinkAsync(DraftDeeplink body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMemberships.BffAccountCreatedResponse>> CreateAccountAsync(LORVINOR.Models.Request.BffMemberships.BffAccountCreateRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMemberships.BffAccountCreatedResponse>> CreateAccountAsync(LORVINOR.Models.Request.BffMemberships.BffAccountCreateRequest body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UnenrollClubAsync(string galdalinClubId, LORVINOR.Models.Global.Onboarding.GALDALINEventEnrollment body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> UnenrollClubAsync(string galdalinClubId, LORVINOR.Models.Global.Onboarding.GALDALINEventEnrollment body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> EnrollClubAsync(string galdalinClubId, LORVINOR.Models.Global.Onboarding.GALDALINEventEnrollment body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> EnrollClubAsync(string galdalinClubId, LORVINOR.Models.Global.Onboarding.GALDALINEventEnrollment body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffClubs.PageFavoriteClubWithOccupancy>> GetFavoriteClubsAsync(int? page, int? size, bool? includeOccupancy);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffClubs.PageFavoriteClubWithOccupancy>> GetFavoriteClubsAsync(int? page, int? size, bool? includeOccupancy, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> PostFavoriteClubAsync(LORVINOR.Models.Request.BffFavoriteClubs.BffFavoriteClubRequest body);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> PostFavoriteClubAsync(LORVINOR.Models.Request.BffFavoriteClubs.BffFavoriteClubRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<SupportTicketResponse>> CreateTicketAsync(SupportTicketRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<SupportTicketResponse>> CreateTicketAsync(SupportTicketRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<DocumentResponse>> GetAgreementPreviewAsync(AgreementPreviewRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<DocumentResponse>> GetAgreementPreviewAsync(AgreementPreviewRequest body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ActivityCreatedResponse>> CreateActivityAsync(CreateActivityRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ActivityCreatedResponse>> CreateActivityAsync(CreateActivityRequest body, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<GaldalinActivitiesSurveyQuestions>> GetActivitiesSurveyAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<GaldalinActivitiesSurveyQuestions>> GetActivitiesSurveyAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> SaveActivitiesSurveyAsync(BffActivitiesSurveyRequest body);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> SaveActivitiesSurveyAsync(BffActivitiesSurveyRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> ResendVerificationAsync(string galdalinUserId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> ResendVerificationAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffWorkouts.GaldalinFullWorkout>> GetWorkoutDetailsAsync(string galdalinWorkoutId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffWorkouts.GaldalinFullWorkout>> GetWorkoutDetailsAsync(string galdalinWorkoutId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffWorkouts.BffSportWokoutsResponse>> GetSportsWorkoutsAsync(object includeIntegration);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffWorkouts.BffSportWokoutsResponse>> GetSportsWorkoutsAsync(object includeIntegration, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffWorkouts.GaldalinWorkoutLastUpdate>> GetWorkoutsLastUpdateAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffWorkouts.GaldalinWorkoutLastUpdate>> GetWorkoutsLastUpdateAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffCheckIns.CheckInHistoryResponse>> GetCheckinsAsync(DateTime? from, DateTime? to, string galdalinMembershipId, string galdalinProspectId);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffCheckIns.CheckInHistoryResponse>> GetCheckinsAsync(DateTime? from, DateTime? to, string galdalinMembershipId, string galdalinProspectId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<DocumentResponse>> DownloadDocumentAsync(string documentId);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<DocumentResponse>> DownloadDocumentAsync(string documentId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffProfile.BffUserDetails>> GetUserDetailsAsync(System.Collections.Generic.IEnumerable<MarketingProgramType> includePrograms, string countryCode, string device_id);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffProfile.BffUserDetails>> GetUserDetailsAsync(System.Collections.Generic.IEnumerable<MarketingProgramType> includePrograms, string countryCode, string device_id, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffTrainings.GaldalinTutorials>> GetTutorialsAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffTrainings.GaldalinTutorials>> GetTutorialsAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffTrainings.GaldalinFullTutorial>> GetTutorialByIdAsync(string tutorialId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffTrainings.GaldalinFullTutorial>> GetTutorialByIdAsync(string tutorialId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffTrainings.GaldalinTrainings>> GetTrainingsAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffTrainings.GaldalinTrainings>> GetTrainingsAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffTrainings.GaldalinTrainers>> GetTrainersAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffTrainings.GaldalinTrainers>> GetTrainersAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffActivitySummaryResponse>> GetActivitySummaryAsync(string startDate, string endDate);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffActivitySummaryResponse>> GetActivitySummaryAsync(string startDate, string endDate, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LoyaltyDashboardData>> GetLoyaltyDashboardDataAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LoyaltyDashboardData>> GetLoyaltyDashboardDataAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<GaldalinProgram>> GetProgramByIdAsync(string galdalinProgramId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<GaldalinProgram>> GetProgramByIdAsync(string galdalinProgramId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffPerks.BffPerkWithCategories>> GetPerksWithCategoriesAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffPerks.BffPerkWithCategories>> GetPerksWithCategoriesAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffPerks.GaldalinPerksLastUpdate>> GetPerksLastUpdateAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffPerks.GaldalinPerksLastUpdate>> GetPerksLastUpdateAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffPerks.BffBasePerks>> GetFeaturedPerksAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffPerks.BffBasePerks>> GetFeaturedPerksAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<PaymentHistoryResponse>> GetPaymentHistoryAsync(DateTime? from, DateTime? to);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<PaymentHistoryResponse>> GetPaymentHistoryAsync(DateTime? from, DateTime? to, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffOffers.BffOffers>> GetOffersAsync(string galdalinClubId, string promoCode, string galdalinSponsorId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffOffers.BffOffers>> GetOffersAsync(string galdalinClubId, string promoCode, string galdalinSponsorId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffOffers.BffSingleOffer>> GetOfferByIDAsync(string galdalinOfferId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffOffers.BffSingleOffer>> GetOfferByIDAsync(string galdalinOfferId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.MembershipStatusAlertResponse>> GetMembershipStatusAlertAsync(string galdalinMembershipId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.MembershipStatusAlertResponse>> GetMembershipStatusAlertAsync(string galdalinMembershipId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinPaymentSchedule>> GetMembershipPaymentSchedulesAsync(string galdalinMembershipId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinPaymentSchedule>> GetMembershipPaymentSchedulesAsync(string galdalinMembershipId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinOverduePayments>> GetOverduePaymentsAsync(string galdalinMembershipId, bool? includeDraftPeriod);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinOverduePayments>> GetOverduePaymentsAsync(string galdalinMembershipId, bool? includeDraftPeriod, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinDueNextInvoiceResponse>> GetNextPaymentAsync(string galdalinMembershipId, bool? includeZeroAmountInvoices);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinDueNextInvoiceResponse>> GetNextPaymentAsync(string galdalinMembershipId, bool? includeZeroAmountInvoices, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinCutsUrl>> GetMembershipCutsUrlAsync(string galdalinMembershipId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinCutsUrl>> GetMembershipCutsUrlAsync(string galdalinMembershipId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinClubAccountBalance>> GetClubAccountBalanceAsync(string galdalinMembershipId);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.GaldalinClubAccountBalance>> GetClubAccountBalanceAsync(string galdalinMembershipId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.BffMemberhipInfo>> GetMembershipInfoAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.BffMemberhipInfo>> GetMembershipInfoAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.DocumentsResponse>> GetMembershipDocumentsAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.DocumentsResponse>> GetMembershipDocumentsAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffWorkouts.GaldalinLayout>> GetWorkoutsLayoutAsync();

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffWorkouts.GaldalinLayout>> GetWorkoutsLayoutAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.BffHomeScreen>> GetHomeScreenLayoutAsync(string countryCode);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMembership.BffHomeScreen>> GetHomeScreenLayoutAsync(string countryCode, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMemberships.BffFaq>> GetFaqAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffMemberships.BffFaq>> GetFaqAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffLaterals.GaldalinLateral>> GetLateralByIdAsync(string galdalinLateralId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffLaterals.GaldalinLateral>> GetLateralByIdAsync(string galdalinLateralId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffInformationalVideos.GaldalinFullInformationalVideo>> GetInformationalVideoByIdAsync(string informationalVideoId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffInformationalVideos.GaldalinFullInformationalVideo>> GetInformationalVideoByIdAsync(string informationalVideoId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffCollections.GaldalinCollection>> GetCollectionByIdAsync(string galdalinCollectionId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffCollections.GaldalinCollection>> GetCollectionByIdAsync(string galdalinCollectionId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffClubs>> GetClubsAsync(string lat, string @long, string searchQuery, string offset, string limit, string distance);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffClubs>> GetClubsAsync(string lat, string @long, string searchQuery, string offset, string limit, string distance, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffExtendedClub>> GetClubByIdAsync(string galdalinClubId, bool? includeOccupancy);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffExtendedClub>> GetClubByIdAsync(string galdalinClubId, bool? includeOccupancy, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffClassScheduleResponse>> GetClassScheduleAsync(string galdalinClubId, DateTime? startDate, DateTime? endDate, string attendee);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffClassScheduleResponse>> GetClassScheduleAsync(string galdalinClubId, DateTime? startDate, DateTime? endDate, string attendee, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffCrowdMeterInfo>> GetHomeCrowdMeterAsync(string defaultGaldalinClubId);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BffCrowdMeterInfo>> GetHomeCrowdMeterAsync(string defaultGaldalinClubId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffClubs.BffExtendedClub>> GetHomeClubAsync(bool? includeOccupancy, string galdalinClubId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<LORVINOR.Models.Response.BffClubs.BffExtendedClub>> GetHomeClubAsync(bool? includeOccupancy, string galdalinClubId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BlackCardInvitation>> GetInvitationLinkAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<BlackCardInvitation>> GetInvitationLinkAsync(System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ObservableCollection<LORVINOR.Models.Response.BffBlackCard.BffBlackCardGuest>>> GetGuestListAsync();

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<ObservableCollection<LORVINOR.Models.Response.BffBlackCard.BffBlackCardGuest>>> GetGuestListAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<AppGlobalSettings>> GetGlobalSettingsAsync();

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<AppGlobalSettings>> GetGlobalSettingsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<string>> GetClusterTypeAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<string>> GetClusterTypeAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<AgreementInformation>> GetAgreementInformationAsync();
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse<AgreementInformation>> GetAgreementInformationAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> RemoveFavoriteClubAsync(string galdalinClubId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> RemoveFavoriteClubAsync(string galdalinClubId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> RemoveBcgAsync(string galdalinUserId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> RemoveBcgAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken);
    
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> DeleteActivityAsync(string galdalinActivityId);
        
        System.Threading.Tasks.Task<LORVINOR.Models.Response.GALDALINResponse> DeleteActivityAsync(string galdalinActivityId, System.Threading.CancellationToken cancellationToken);
    }

}

#pragma warning restore  // Enable all warnings
