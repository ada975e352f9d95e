/*
 * Answers IMobileService calls from values held in memory after a fixed wait, standing in for the
 * mobile backend client. Each public method comes as a pair. The overload without a token forwards
 * CancellationToken.None. The token overload hands a lambda or method group to one of three
 * private helpers: Respond for a 200 with a body, Done for a bodyless 204, or EmptyFile for a 200
 * with an empty stream. The helpers wait first and only then run the lambda, so state is read when
 * the call completes and a cancelled wait skips the lambda. Profile, account and club lookups that
 * find nothing fault the task with a 404 GALDALINException built by NotFound.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LORVINOR.Models.DTO.GALDALIN;
using ActivityHistoryForDashboard = LORVINOR.Models.ActivityHistoryForDashboard;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using LORVINOR.Models.DTO.GALDALIN.CdeService;

namespace LORVINOR.APIProxy.Mock
{
    /// <summary>
    /// In-memory IMobileService: one signed-in member, a few clubs and the member's favourites, held
    /// here and changed by the calls. Every answer comes after the delay the constructor takes. Calls
    /// with nothing held answer an empty result.
    /// </summary>
    public class MobileServiceMock : IMobileService
    {
        /// <summary>
        /// Milliseconds each helper waits before answering, passed straight to Task.Delay. A value
        /// of 0 answers with no wait. A value of -1 waits until the token cancels, which is forever
        /// with the tokenless overloads. Any other negative value makes Task.Delay throw
        /// ArgumentOutOfRangeException, which faults the returned task.
        /// </summary>
        private readonly int delay;

        /// <summary>
        /// Fixed member. GetAccountStatusAsync compares request emails against it, and
        /// GetUserDetailsAsync returns it as User.
        /// </summary>
        private readonly BffUser user = new BffUser
        {
            GaldalinUserId = "mock-user-1",
            GivenName = "Alex",
            FamilyName = "Sample",
            Email = "alex.sample@example.com"
        };

        /// <summary>
        /// Starts null. While it is null, GetProfileAsync faults with a 404 and GetUserDetailsAsync
        /// passes it through as a null FitnessProfile.
        /// </summary>
        private BffProfile profile;

        /// <summary>
        /// Seed clubs read by FindClub and SearchClubs. Coordinates are strings in
        /// invariant-culture decimal form because DistanceInMiles parses them with double.Parse, so
        /// a value it cannot parse makes any located search fault with FormatException. Ids should
        /// be unique, since FindClub takes the first match.
        /// </summary>
        private readonly List<BffExtendedClub> clubs = new List<BffExtendedClub>
        {
            new BffExtendedClub { GaldalinClubId = "mock-club-1", Name = "Downtown", Telephone = "555-0101", Timezone = "America/New_York", OccupancyPercentage = 35, Location = new Location { Latitude = "40.7128", Longitude = "-74.0060" } },
            new BffExtendedClub { GaldalinClubId = "mock-club-2", Name = "Riverside", Telephone = "555-0102", Timezone = "America/New_York", OccupancyPercentage = 60, Location = new Location { Latitude = "40.8007", Longitude = "-73.9700" } },
            new BffExtendedClub { GaldalinClubId = "mock-club-3", Name = "Harbor Point", Telephone = "555-0103", Timezone = "America/New_York", OccupancyPercentage = 10, Location = new Location { Latitude = "40.6413", Longitude = "-74.0776" } }
        };

        /// <summary>
        /// Club id that GetHomeClubAsync falls back to when the caller passes a null id. It must
        /// name an entry in clubs, or the fallback itself faults with a 404.
        /// </summary>
        private string homeClubId = "mock-club-1";

        private readonly List<string> favoriteClubIds = new List<string> { "mock-club-2" };

        /// <summary>
        /// The delay is fixed for the life of the instance and applies to every call, including
        /// calls that fault.
        /// </summary>
        public MobileServiceMock(int delay)
        {
            this.delay = delay;
        }

        /// <summary>
        /// Like every tokenless overload here, it forwards CancellationToken.None, so the wait
        /// cannot be cut short and the call always sits through the full delay.
        /// </summary>
        public Task<GALDALINResponse> UpdateAccountAsync(BffAccountUpdateRequest payload) => UpdateAccountAsync(payload, CancellationToken.None);
        /// <summary>
        /// The payload is not read. Done runs a no-op after the wait and answers 204, so nothing
        /// held here changes.
        /// </summary>
        public Task<GALDALINResponse> UpdateAccountAsync(BffAccountUpdateRequest payload, CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<GALDALINResponse<AccountMigrationResponse>> MigrateAccountAsync(AccountMigrationRequest request) => MigrateAccountAsync(request, CancellationToken.None);
        /// <summary>
        /// Empty is passed as a method group, so Respond builds a fresh value on each call when the
        /// wait ends. Whether the body is an instance or null depends on whether
        /// AccountMigrationResponse has a public parameterless constructor, as Empty decides.
        /// </summary>
        public Task<GALDALINResponse<AccountMigrationResponse>> MigrateAccountAsync(AccountMigrationRequest request, CancellationToken cancellationToken) => Respond<AccountMigrationResponse>(Empty<AccountMigrationResponse>, cancellationToken);

        public Task<GALDALINResponse<BffActivitiesResponse>> GetActivitiesAsync(int? pageNumber, int? pageSize) => GetActivitiesAsync(pageNumber, pageSize, CancellationToken.None);
        /// <summary>
        /// Paging arguments are not read. Any page number or size, null included, gets the same
        /// body from Empty.
        /// </summary>
        public Task<GALDALINResponse<BffActivitiesResponse>> GetActivitiesAsync(int? pageNumber, int? pageSize, CancellationToken cancellationToken) => Respond<BffActivitiesResponse>(Empty<BffActivitiesResponse>, cancellationToken);

        public Task<GALDALINResponse<ActivityCreatedResponse>> CreateActivityAsync(CreateActivityRequest createActivityRequest) => CreateActivityAsync(createActivityRequest, CancellationToken.None);
        public Task<GALDALINResponse<ActivityCreatedResponse>> CreateActivityAsync(CreateActivityRequest createActivityRequest, CancellationToken cancellationToken) => Respond<ActivityCreatedResponse>(Empty<ActivityCreatedResponse>, cancellationToken);

        public Task<GALDALINResponse> DeleteActivityAsync(string galdalinActivityId) => DeleteActivityAsync(galdalinActivityId, CancellationToken.None);
        public Task<GALDALINResponse> DeleteActivityAsync(string galdalinActivityId, CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<FileResponse> DownloadDocumentAsync(string documentId) => DownloadDocumentAsync(documentId, CancellationToken.None);
        /// <summary>
        /// documentId is not read. The answer is a 200 FileResponse over a new zero-length
        /// MemoryStream, so a reader hits end of stream on its first read.
        /// </summary>
        public Task<FileResponse> DownloadDocumentAsync(string documentId, CancellationToken cancellationToken) => EmptyFile(cancellationToken);

        public Task<GALDALINResponse<AgreementInformation>> GetAgreementInformationAsync() => GetAgreementInformationAsync(CancellationToken.None);
        public Task<GALDALINResponse<AgreementInformation>> GetAgreementInformationAsync(CancellationToken cancellationToken) => Respond<AgreementInformation>(Empty<AgreementInformation>, cancellationToken);

        public Task<GALDALINResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync() => GetPublicCryptoSettingsAsync(CancellationToken.None);
        public Task<GALDALINResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync(CancellationToken cancellationToken) => Respond<PublicCryptoSettings>(Empty<PublicCryptoSettings>, cancellationToken);

        public Task<GALDALINResponse<AppGlobalSettings>> GetGlobalSettingsAsync() => GetGlobalSettingsAsync(CancellationToken.None);
        public Task<GALDALINResponse<AppGlobalSettings>> GetGlobalSettingsAsync(CancellationToken cancellationToken) => Respond<AppGlobalSettings>(Empty<AppGlobalSettings>, cancellationToken);

        public Task<GALDALINResponse<SupportTicketResponse>> CreateTicketAsync(SupportTicketRequest request) => CreateTicketAsync(request, CancellationToken.None);
        public Task<GALDALINResponse<SupportTicketResponse>> CreateTicketAsync(SupportTicketRequest request, CancellationToken cancellationToken) => Respond<SupportTicketResponse>(Empty<SupportTicketResponse>, cancellationToken);

        public Task<GALDALINResponse<BillingInfoDetails>> GetBillingInformationAsync() => GetBillingInformationAsync(CancellationToken.None);
        public Task<GALDALINResponse<BillingInfoDetails>> GetBillingInformationAsync(CancellationToken cancellationToken) => Respond<BillingInfoDetails>(Empty<BillingInfoDetails>, cancellationToken);

        public Task<GALDALINResponse<PaymentMethods>> GetPaymentMethodsAsync() => GetPaymentMethodsAsync(CancellationToken.None);
        public Task<GALDALINResponse<PaymentMethods>> GetPaymentMethodsAsync(CancellationToken cancellationToken) => Respond<PaymentMethods>(Empty<PaymentMethods>, cancellationToken);

        public Task<GALDALINResponse> UpdateBillingInfoAsync(UpdateBillingInfoRequest payload) => UpdateBillingInfoAsync(payload, CancellationToken.None);
        public Task<GALDALINResponse> UpdateBillingInfoAsync(UpdateBillingInfoRequest payload, CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>> GetGuestListAsync() => GetGuestListAsync(CancellationToken.None);
        /// <summary>
        /// ObservableCollection has a public parameterless constructor, so Empty gives a new
        /// collection with zero items rather than null.
        /// </summary>
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>> GetGuestListAsync(CancellationToken cancellationToken) => Respond<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>(Empty<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>, cancellationToken);

        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetCurrentUserUnlockDetailsAsync() => GetCurrentUserUnlockDetailsAsync(CancellationToken.None);
        /// <summary>
        /// No user state is kept for this call, so every caller gets the same answer from Empty.
        /// </summary>
        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetCurrentUserUnlockDetailsAsync(CancellationToken cancellationToken) => Respond<BffBlackCardGuestUnlockedResponse>(Empty<BffBlackCardGuestUnlockedResponse>, cancellationToken);

        public Task<GALDALINResponse> RemoveBcgAsync(string galdalinUserId) => RemoveBcgAsync(galdalinUserId, CancellationToken.None);
        public Task<GALDALINResponse> RemoveBcgAsync(string galdalinUserId, CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetUnlockedAsync(string galdalinUserId) => GetUnlockedAsync(galdalinUserId, CancellationToken.None);
        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetUnlockedAsync(string galdalinUserId, CancellationToken cancellationToken) => Respond<BffBlackCardGuestUnlockedResponse>(Empty<BffBlackCardGuestUnlockedResponse>, cancellationToken);

        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> UnlockBcgAsync(string galdalinUserId) => UnlockBcgAsync(galdalinUserId, CancellationToken.None);
        /// <summary>
        /// The user id is not read, so any id, null included, gets the same Empty-built answer
        /// after the wait.
        /// </summary>
        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> UnlockBcgAsync(string galdalinUserId, CancellationToken cancellationToken) => Respond<BffBlackCardGuestUnlockedResponse>(Empty<BffBlackCardGuestUnlockedResponse>, cancellationToken);

        public Task<GALDALINResponse<BlackCardInvitation>> GetInvitationLinkAsync() => GetInvitationLinkAsync(CancellationToken.None);
        public Task<GALDALINResponse<BlackCardInvitation>> GetInvitationLinkAsync(CancellationToken cancellationToken) => Respond<BlackCardInvitation>(Empty<BlackCardInvitation>, cancellationToken);

        public Task<GALDALINResponse<BffClubs>> GetClubsAsync(string lat, string @long, string searchQuery) => GetClubsAsync(lat, @long, searchQuery, CancellationToken.None);
        /// <summary>
        /// Calls SearchClubs with null offset, limit and distance, so nothing is skipped, no count
        /// cap applies and no radius filter runs. Only the name filter and the optional distance
        /// sort take effect.
        /// </summary>
        public Task<GALDALINResponse<BffClubs>> GetClubsAsync(string lat, string @long, string searchQuery, CancellationToken cancellationToken) => Respond(() => SearchClubs(lat, @long, searchQuery, null, null, null), cancellationToken);

        public Task<GALDALINResponse<BffExtendedClub>> GetHomeClubAsync(bool? includeOccupancy, string galdalinClubId) => GetHomeClubAsync(includeOccupancy, galdalinClubId, CancellationToken.None);
        /// <summary>
        /// A null id falls back to homeClubId, so GetHomeClubAsync(null, null) returns Downtown. An
        /// id not in clubs faults with a 404 whose message names that id. includeOccupancy is not
        /// read, so OccupancyPercentage comes back as seeded either way.
        /// </summary>
        public Task<GALDALINResponse<BffExtendedClub>> GetHomeClubAsync(bool? includeOccupancy, string galdalinClubId, CancellationToken cancellationToken) => Respond(() => FindClub(galdalinClubId ?? homeClubId), cancellationToken);

        public Task<GALDALINResponse<BffExtendedClub>> GetClubByIdAsync(bool? includeOccupancy, string galdalinClubId) => GetClubByIdAsync(includeOccupancy, galdalinClubId, CancellationToken.None);
        /// <summary>
        /// There is no fallback here. A null id matches no club and faults with a 404 whose message
        /// carries no id.
        /// </summary>
        public Task<GALDALINResponse<BffExtendedClub>> GetClubByIdAsync(bool? includeOccupancy, string galdalinClubId, CancellationToken cancellationToken) => Respond(() => FindClub(galdalinClubId), cancellationToken);

        public Task<GALDALINResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId) => GetClubCapacityHistoryAsync(galdalinClubId, CancellationToken.None);
        public Task<GALDALINResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId, CancellationToken cancellationToken) => Respond<BffClubCapacityHistoryResponse>(Empty<BffClubCapacityHistoryResponse>, cancellationToken);

        public Task<GALDALINResponse<BffClassScheduleResponse>> GetClassScheduleAsync(string attendee, string endDate, string galdalinClubId, string startDate) => GetClassScheduleAsync(attendee, endDate, galdalinClubId, startDate, CancellationToken.None);
        public Task<GALDALINResponse<BffClassScheduleResponse>> GetClassScheduleAsync(string attendee, string endDate, string galdalinClubId, string startDate, CancellationToken cancellationToken) => Respond<BffClassScheduleResponse>(Empty<BffClassScheduleResponse>, cancellationToken);

        public Task<GALDALINResponse> EnrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request) => EnrollClubAsync(galdalinClubId, request, CancellationToken.None);
        /// <summary>
        /// Neither the club id nor the enrollment is read. After the wait Done answers 204, so
        /// enrolling in a club that is not in clubs still succeeds.
        /// </summary>
        public Task<GALDALINResponse> EnrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request, CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<GALDALINResponse> UnenrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request) => UnenrollClubAsync(galdalinClubId, request, CancellationToken.None);
        public Task<GALDALINResponse> UnenrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request, CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<GALDALINResponse<BffAccountCreatedResponse>> CreateAccountAsync(BffAccountCreateRequest request) => CreateAccountAsync(request, CancellationToken.None);
        public Task<GALDALINResponse<BffAccountCreatedResponse>> CreateAccountAsync(BffAccountCreateRequest request, CancellationToken cancellationToken) => Respond<BffAccountCreatedResponse>(Empty<BffAccountCreatedResponse>, cancellationToken);

        public Task<GALDALINResponse<ConvertedDeeplink>> ProcessLinkAsync(DraftDeeplink body) => ProcessLinkAsync(body, CancellationToken.None);
        public Task<GALDALINResponse<ConvertedDeeplink>> ProcessLinkAsync(DraftDeeplink body, CancellationToken cancellationToken) => Respond<ConvertedDeeplink>(Empty<ConvertedDeeplink>, cancellationToken);

        public Task<GALDALINResponse<BffExercises>> GetExercisesAsync() => GetExercisesAsync(CancellationToken.None);
        public Task<GALDALINResponse<BffExercises>> GetExercisesAsync(CancellationToken cancellationToken) => Respond<BffExercises>(Empty<BffExercises>, cancellationToken);

        public Task<GALDALINResponse<BffExercise>> GetExerciseByIdAsync(bool? extended, string galdalinExerciseId) => GetExerciseByIdAsync(extended, galdalinExerciseId, CancellationToken.None);
        public Task<GALDALINResponse<BffExercise>> GetExerciseByIdAsync(bool? extended, string galdalinExerciseId, CancellationToken cancellationToken) => Respond<BffExercise>(Empty<BffExercise>, cancellationToken);

        public Task<GALDALINResponse<SyncResponseObject>> SyncAsync(AbstractExternalIntegration integration) => SyncAsync(integration, CancellationToken.None);
        public Task<GALDALINResponse<SyncResponseObject>> SyncAsync(AbstractExternalIntegration integration, CancellationToken cancellationToken) => Respond<SyncResponseObject>(Empty<SyncResponseObject>, cancellationToken);

        public Task<GALDALINResponse<IfitUserDetails>> GetIfitUserDetailsAsync() => GetIfitUserDetailsAsync(CancellationToken.None);
        public Task<GALDALINResponse<IfitUserDetails>> GetIfitUserDetailsAsync(CancellationToken cancellationToken) => Respond<IfitUserDetails>(Empty<IfitUserDetails>, cancellationToken);

        public Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipDeprecatedAsync(BffLinkMembershipRequest request) => LinkMembershipDeprecatedAsync(request, CancellationToken.None);
        public Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipDeprecatedAsync(BffLinkMembershipRequest request, CancellationToken cancellationToken) => Respond<LinkMembershipResponse>(Empty<LinkMembershipResponse>, cancellationToken);

        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>> GetScheduleAsync() => GetScheduleAsync(CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>> GetScheduleAsync(CancellationToken cancellationToken) => Respond<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>(Empty<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>, cancellationToken);

        public Task<FileResponse> GenerateAgreementPreviewAsync(string galdalinOfferId) => GenerateAgreementPreviewAsync(galdalinOfferId, CancellationToken.None);
        public Task<FileResponse> GenerateAgreementPreviewAsync(string galdalinOfferId, CancellationToken cancellationToken) => EmptyFile(cancellationToken);

        public Task<GALDALINResponse<LinkMembershipResponse>> RelinkMembershipAsync(BffReLinkMembershipRequest request) => RelinkMembershipAsync(request, CancellationToken.None);
        public Task<GALDALINResponse<LinkMembershipResponse>> RelinkMembershipAsync(BffReLinkMembershipRequest request, CancellationToken cancellationToken) => Respond<LinkMembershipResponse>(Empty<LinkMembershipResponse>, cancellationToken);

        public Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipAsync(BffLinkMembershipRequest request) => LinkMembershipAsync(request, CancellationToken.None);
        public Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipAsync(BffLinkMembershipRequest request, CancellationToken cancellationToken) => Respond<LinkMembershipResponse>(Empty<LinkMembershipResponse>, cancellationToken);

        public Task<GALDALINResponse<UpgradeEligibilityResponse>> VerifyEligibilityAsync(string galdalinMembershipId) => VerifyEligibilityAsync(galdalinMembershipId, CancellationToken.None);
        public Task<GALDALINResponse<UpgradeEligibilityResponse>> VerifyEligibilityAsync(string galdalinMembershipId, CancellationToken cancellationToken) => Respond<UpgradeEligibilityResponse>(Empty<UpgradeEligibilityResponse>, cancellationToken);

        public Task<GALDALINResponse> UpgradeMembershipAsync(string galdalinMembershipId, GaldalinMembershipUpgradeRequest upgradeRequest) => UpgradeMembershipAsync(galdalinMembershipId, upgradeRequest, CancellationToken.None);
        public Task<GALDALINResponse> UpgradeMembershipAsync(string galdalinMembershipId, GaldalinMembershipUpgradeRequest upgradeRequest, CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<GALDALINResponse<BffOffers>> GetOffersAsync(string galdalinClubId, string galdalinSponsorId, string promoCode, string type) => GetOffersAsync(galdalinClubId, galdalinSponsorId, promoCode, type, CancellationToken.None);
        public Task<GALDALINResponse<BffOffers>> GetOffersAsync(string galdalinClubId, string galdalinSponsorId, string promoCode, string type, CancellationToken cancellationToken) => Respond<BffOffers>(Empty<BffOffers>, cancellationToken);

        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(BffUpgradableOffersListRequest offersListRequest) => GetListOfUpgradableOffersAsync(offersListRequest, CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(BffUpgradableOffersListRequest offersListRequest, CancellationToken cancellationToken) => Respond<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>(Empty<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>, cancellationToken);

        public Task<GALDALINResponse<BffSingleOffer>> GetOfferByIDAsync(string galdalinOfferId) => GetOfferByIDAsync(galdalinOfferId, CancellationToken.None);
        public Task<GALDALINResponse<BffSingleOffer>> GetOfferByIDAsync(string galdalinOfferId, CancellationToken cancellationToken) => Respond<BffSingleOffer>(Empty<BffSingleOffer>, cancellationToken);

        public Task<GALDALINResponse<PaymentHistoryResponse>> GetPaymentHistoryUsingGETAsync(System.DateTime? from, int? page, int? size, System.DateTime? to) => GetPaymentHistoryUsingGETAsync(from, page, size, to, CancellationToken.None);
        public Task<GALDALINResponse<PaymentHistoryResponse>> GetPaymentHistoryUsingGETAsync(System.DateTime? from, int? page, int? size, System.DateTime? to, CancellationToken cancellationToken) => Respond<PaymentHistoryResponse>(Empty<PaymentHistoryResponse>, cancellationToken);

        public Task<GALDALINResponse<BffPerks>> GetPerksAsync(bool? includePersonalization, System.Collections.Generic.IEnumerable<string> opened_feature_flags) => GetPerksAsync(includePersonalization, opened_feature_flags, CancellationToken.None);
        public Task<GALDALINResponse<BffPerks>> GetPerksAsync(bool? includePersonalization, System.Collections.Generic.IEnumerable<string> opened_feature_flags, CancellationToken cancellationToken) => Respond<BffPerks>(Empty<BffPerks>, cancellationToken);

        public Task<GALDALINResponse> SendPerkLastSeenAsync(PerkLastSeen perkLastSeen) => SendPerkLastSeenAsync(perkLastSeen, CancellationToken.None);
        public Task<GALDALINResponse> SendPerkLastSeenAsync(PerkLastSeen perkLastSeen, CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<GALDALINResponse<BffPerkPersonalization>> GetPerkPersonalizationAsync() => GetPerkPersonalizationAsync(CancellationToken.None);
        public Task<GALDALINResponse<BffPerkPersonalization>> GetPerkPersonalizationAsync(CancellationToken cancellationToken) => Respond<BffPerkPersonalization>(Empty<BffPerkPersonalization>, cancellationToken);

        public Task<GALDALINResponse<BffProfile>> GetProfileAsync() => GetProfileAsync(CancellationToken.None);
        /// <summary>
        /// The null check runs inside the lambda after the wait. A missing profile therefore
        /// surfaces as a faulted task carrying the 404 GALDALINException, not as an exception
        /// thrown by this call itself.
        /// </summary>
        public Task<GALDALINResponse<BffProfile>> GetProfileAsync(CancellationToken cancellationToken) => Respond(() => profile ?? throw NotFound("Profile"), cancellationToken);

        public Task<GALDALINResponse> CreateProfileAsync(BffProfile profile) => CreateProfileAsync(profile, CancellationToken.None);
        public Task<GALDALINResponse> CreateProfileAsync(BffProfile profile, CancellationToken cancellationToken) => Done(() => profile = profile, cancellationToken);

        public Task<GALDALINResponse> UpdateProfileAsync(BffProfile profile) => UpdateProfileAsync(profile, CancellationToken.None);
        public Task<GALDALINResponse> UpdateProfileAsync(BffProfile profile, CancellationToken cancellationToken) => Done(() => profile = profile, cancellationToken);

        public Task<GALDALINResponse<UserReferrals>> GetUserReferralsAsync(bool? autoReset) => GetUserReferralsAsync(autoReset, CancellationToken.None);
        public Task<GALDALINResponse<UserReferrals>> GetUserReferralsAsync(bool? autoReset, CancellationToken cancellationToken) => Respond<UserReferrals>(Empty<UserReferrals>, cancellationToken);

        public Task<GALDALINResponse> CreateReferralsForUserAsync() => CreateReferralsForUserAsync(CancellationToken.None);
        public Task<GALDALINResponse> CreateReferralsForUserAsync(CancellationToken cancellationToken) => Done(() => { }, cancellationToken);

        public Task<GALDALINResponse<LoyaltyDashboardData>> GetLoyaltyDashboardDataAsync() => GetLoyaltyDashboardDataAsync(CancellationToken.None);
        public Task<GALDALINResponse<LoyaltyDashboardData>> GetLoyaltyDashboardDataAsync(CancellationToken cancellationToken) => Respond<LoyaltyDashboardData>(Empty<LoyaltyDashboardData>, cancellationToken);

        public Task<FileResponse> GenerateCheckingReportAsync(CheckinHistoryReportRequest payload) => GenerateCheckingReportAsync(payload, CancellationToken.None);
        public Task<FileResponse> GenerateCheckingReportAsync(CheckinHistoryReportRequest payload, CancellationToken cancellationToken) => EmptyFile(cancellationToken);

        public Task<FileResponse> GeneratePaymentReportAsync(PaymentHistoryReportRequest payload) => GeneratePaymentReportAsync(payload, CancellationToken.None);
        public Task<FileResponse> GeneratePaymentReportAsync(PaymentHistoryReportRequest payload, CancellationToken cancellationToken) => EmptyFile(cancellationToken);

        public Task<GALDALINResponse<BffAccountLookupResponse>> GetAccountStatusAsync(BffAccountLookupRequest body) => GetAccountStatusAsync(body, CancellationToken.None);
        /// <summary>
        /// Compares the request email with the held member's email, ignoring letter case. A match
        /// in any casing answers HAS_PASSWORD with the member's given name. A null body or email
        /// makes string.Equals false, and the task faults with a 404 for Account.
        /// </summary>
        public Task<GALDALINResponse<BffAccountLookupResponse>> GetAccountStatusAsync(BffAccountLookupRequest body, CancellationToken cancellationToken) => Respond(() => string.Equals(body?.Email, user.Email, StringComparison.OrdinalIgnoreCase) ? new BffAccountLookupResponse { Code = LookupCode.HAS_PASSWORD, GivenName = user.GivenName } : throw NotFound("Account"), cancellationToken);

        public Task<GALDALINResponse<GeneratedSsoToken>> GenerateSsoTokenAsync() => GenerateSsoTokenAsync(CancellationToken.None);
        public Task<GALDALINResponse<GeneratedSsoToken>> GenerateSsoTokenAsync(CancellationToken cancellationToken) => Respond<GeneratedSsoToken>(Empty<GeneratedSsoToken>, cancellationToken);

        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync() => GetSubscriptionConfigurationAsync(CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync(CancellationToken cancellationToken) => Respond<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>(Empty<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>, cancellationToken);

        public Task<GALDALINResponse<BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription subscription) => SubscriptionSyncAsync(subscription, CancellationToken.None);
        public Task<GALDALINResponse<BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription subscription, CancellationToken cancellationToken) => Respond<BffDigitalMembershipCreatedResponse>(Empty<BffDigitalMembershipCreatedResponse>, cancellationToken);

        public Task<GALDALINResponse<BffActivitySummaryResponse>> GetActivitySummaryAsync(string endDate, string startDate) => GetActivitySummaryAsync(endDate, startDate, CancellationToken.None);
        public Task<GALDALINResponse<BffActivitySummaryResponse>> GetActivitySummaryAsync(string endDate, string startDate, CancellationToken cancellationToken) => Respond<BffActivitySummaryResponse>(Empty<BffActivitySummaryResponse>, cancellationToken);

        public Task<GALDALINResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(System.DateTime startOfMonth, System.DateTime endOfMonth, System.DateTime startOfWeek, System.DateTime endOfWeek) => GetActivityHistoryForDashboardAsync(startOfMonth, endOfMonth, startOfWeek, endOfWeek, CancellationToken.None);
        /// <summary>
        /// The four dates are not read. ActivityHistoryForDashboard is the alias for the Models
        /// type, and its body comes from Empty like the others.
        /// </summary>
        public Task<GALDALINResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(System.DateTime startOfMonth, System.DateTime endOfMonth, System.DateTime startOfWeek, System.DateTime endOfWeek, CancellationToken cancellationToken) => Respond<ActivityHistoryForDashboard>(Empty<ActivityHistoryForDashboard>, cancellationToken);

        public Task<GALDALINResponse<BffUserDetails>> GetUserDetailsAsync(string countryCode, System.Collections.Generic.IEnumerable<string> includePrograms) => GetUserDetailsAsync(countryCode, includePrograms, CancellationToken.None);
        /// <summary>
        /// Builds a new details object per call around the held user and the current profile, with
        /// MemberStatus fixed at ACTIVE. countryCode and includePrograms are not read.
        /// </summary>
        public Task<GALDALINResponse<BffUserDetails>> GetUserDetailsAsync(string countryCode, System.Collections.Generic.IEnumerable<string> includePrograms, CancellationToken cancellationToken) => Respond(() => new BffUserDetails { User = user, FitnessProfile = profile, MemberStatus = BffUserDetailsMemberStatus.ACTIVE }, cancellationToken);

        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>> GetProgramsConfigurationAsync(System.Collections.Generic.IEnumerable<string> includePrograms) => GetProgramsConfigurationAsync(includePrograms, CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>> GetProgramsConfigurationAsync(System.Collections.Generic.IEnumerable<string> includePrograms, CancellationToken cancellationToken) => Respond<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>(Empty<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>, cancellationToken);

        public Task<GALDALINResponse<CheckInHistoryResponse>> GetCheckinsAsync(System.DateTime? from, int? page, string galdalinMembershipId, int? size, System.DateTime? to) => GetCheckinsAsync(from, page, galdalinMembershipId, size, to, CancellationToken.None);
        /// <summary>
        /// Answers an empty page with HasNext false, whatever the range, page, size or membership
        /// id. A caller that pages until HasNext is false stops after one call.
        /// </summary>
        public Task<GALDALINResponse<CheckInHistoryResponse>> GetCheckinsAsync(System.DateTime? from, int? page, string galdalinMembershipId, int? size, System.DateTime? to, CancellationToken cancellationToken) => Respond(() => new CheckInHistoryResponse { Checkins = new ObservableCollection<ReportCheckin>(), HasNext = false }, cancellationToken);

        public Task<GALDALINResponse<RedirectView>> GetDashboardCallToActionContentAsync() => GetDashboardCallToActionContentAsync(CancellationToken.None);
        public Task<GALDALINResponse<RedirectView>> GetDashboardCallToActionContentAsync(CancellationToken cancellationToken) => Respond<RedirectView>(Empty<RedirectView>, cancellationToken);

        public Task<GALDALINResponse<BffWorkoutsResponse>> GetWorkoutsViewAsync(bool? includeRoutines) => GetWorkoutsViewAsync(includeRoutines, CancellationToken.None);
        public Task<GALDALINResponse<BffWorkoutsResponse>> GetWorkoutsViewAsync(bool? includeRoutines, CancellationToken cancellationToken) => Respond<BffWorkoutsResponse>(Empty<BffWorkoutsResponse>, cancellationToken);

        public Task<GALDALINResponse<BffRoutinesResponse>> GetRoutinesAsync() => GetRoutinesAsync(CancellationToken.None);
        public Task<GALDALINResponse<BffRoutinesResponse>> GetRoutinesAsync(CancellationToken cancellationToken) => Respond<BffRoutinesResponse>(Empty<BffRoutinesResponse>, cancellationToken);

        public Task<GALDALINResponse<BffSportWokoutsResponse>> GetSportsWorkoutsAsync(System.Collections.Generic.IEnumerable<string> includeIntegration) => GetSportsWorkoutsAsync(includeIntegration, CancellationToken.None);
        public Task<GALDALINResponse<BffSportWokoutsResponse>> GetSportsWorkoutsAsync(System.Collections.Generic.IEnumerable<string> includeIntegration, CancellationToken cancellationToken) => Respond<BffSportWokoutsResponse>(Empty<BffSportWokoutsResponse>, cancellationToken);

        public Task<GALDALINResponse<BffWorkoutDetails>> GetWorkoutByIdAsync(string galdalinWorkoutId) => GetWorkoutByIdAsync(galdalinWorkoutId, CancellationToken.None);
        public Task<GALDALINResponse<BffWorkoutDetails>> GetWorkoutByIdAsync(string galdalinWorkoutId, CancellationToken cancellationToken) => Respond<BffWorkoutDetails>(Empty<BffWorkoutDetails>, cancellationToken);

        /// <summary>
        /// Evaluates answer only after the wait and wraps the result in a 200 with an empty header
        /// dictionary. Because answer runs late, it sees state as of completion. Anything it
        /// throws, such as a NotFound exception, faults the returned task instead of escaping the
        /// call.
        /// </summary>
        private async Task<GALDALINResponse<T>> Respond<T>(Func<T> answer, CancellationToken cancellationToken)
        {
            // Cancelling the token makes Task.Delay throw TaskCanceledException, so answer never
            // runs and the task ends cancelled with no body built.
            await Task.Delay(delay, cancellationToken);
            return new GALDALINResponse<T>(200, new Dictionary<string, IEnumerable<string>>(), answer());
        }

        /// <summary>
        /// Uses the same wait as Respond, then runs the action and answers 204 with no body. The
        /// action runs only after a completed wait, so a cancelled call changes nothing. If the
        /// action throws, the task faults and no 204 is produced.
        /// </summary>
        private async Task<GALDALINResponse> Done(Action action, CancellationToken cancellationToken)
        {
            await Task.Delay(delay, cancellationToken);
            // Runs on whatever thread resumes after the delay. The action must therefore not
            // depend on the calling context.
            action();
            return new GALDALINResponse(204, new Dictionary<string, IEnumerable<string>>());
        }

        /// <summary>
        /// Shared by the four file-returning endpoints. It waits, then answers 200 with a new empty
        /// MemoryStream on each call, so answers never share a stream and one reader's position
        /// cannot affect another's.
        /// </summary>
        private async Task<FileResponse> EmptyFile(CancellationToken cancellationToken)
        {
            await Task.Delay(delay, cancellationToken);
            return new FileResponse(200, new Dictionary<string, IEnumerable<string>>(), new System.IO.MemoryStream(), null, null);
        }

        /// <summary>
        /// A new empty T where T has a parameterless constructor; otherwise default.
        /// </summary>
        private static T Empty<T>()
        {
            // typeof(T) is resolved per closed generic type, so the checks below run once per call
            // against the requested body type.
            var type = typeof(T);
            // Every case that Activator.CreateInstance<T> could not build returns default instead.
            // string has no parameterless constructor, and abstract types and interfaces cannot be
            // created. GetConstructor(Type.EmptyTypes) finds only public parameterless
            // constructors, so a class whose only constructor is private, or one that needs
            // arguments, also gets null.
            if (type == typeof(string) || type.IsAbstract || type.IsInterface || (type.IsClass && type.GetConstructor(Type.EmptyTypes) == null))
                return default(T);
            // Reached only for value types and for classes with a public parameterless
            // constructor. A struct comes back zeroed, the same as default. A class comes back as
            // a new instance whose properties hold their initializer values.
            return Activator.CreateInstance<T>();
        }

        /// <summary>
        /// Builds the missing-data exception but does not throw it. The message is the given word
        /// plus " not found", the status is 404, and the response text and header dictionary are
        /// empty. Callers throw it inside a Respond lambda, so it reaches them as a faulted task.
        /// </summary>
        private static GALDALINException NotFound(string what)
        {
            return new GALDALINException(what + " not found", 404, string.Empty, new Dictionary<string, IEnumerable<string>>(), null);
        }

        private BffExtendedClub FindClub(string galdalinClubId)
        {
            // Compares ids with ==, which is ordinal and case-sensitive, and takes the first
            // match. An upper-case id or a null id finds nothing and throws NotFound with the id
            // appended to "Club ".
            return clubs.FirstOrDefault(club => club.GaldalinClubId == galdalinClubId) ?? throw NotFound("Club " + galdalinClubId);
        }

        /// <summary>
        /// Great-circle distance by the haversine formula. Degrees become radians, a is the squared
        /// half-chord between the points, and 2·atan2(√a, √(1−a)) is the central angle, which is
        /// scaled by GeocodeCalc.EarthRadiusInMiles. From Downtown's point to Riverside's, dLat is
        /// about 0.00153 rad, dLon about 0.00063 rad, a about 6.5e-7, and the angle about 0.0016
        /// rad.
        /// </summary>
        private static double DistanceInMiles(Location location, double latitude, double longitude)
        {
            var lat1 = latitude * Math.PI / 180;
            // Club coordinates are parsed with the invariant culture, so the "." decimal point
            // reads the same under any device locale. A null or malformed string throws here,
            // inside the search.
            var lat2 = double.Parse(location.Latitude, System.Globalization.CultureInfo.InvariantCulture) * Math.PI / 180;
            var dLat = lat2 - lat1;
            var dLon = (double.Parse(location.Longitude, System.Globalization.CultureInfo.InvariantCulture) - longitude) * Math.PI / 180;
            // a lies between 0 for the same point and 1 for antipodal points. The cosine factor
            // shrinks longitude differences toward the poles.
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return GeocodeCalc.EarthRadiusInMiles * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>
        /// Builds a lazy query over clubs and runs it only when the ObservableCollection is filled
        /// at the end. The query filters by name, then sorts by distance when both coordinates
        /// parse, optionally drops clubs beyond a radius, and finally pages. Every argument is an
        /// optional string, and one that does not parse switches its step off instead of failing.
        /// </summary>
        private BffClubs SearchClubs(string lat, string lng, string searchQuery, string offset, string limit, string distance)
        {
            // Matches a case-insensitive substring of Name, and a null, empty or blank query keeps
            // every club. For example, "river" keeps only Riverside, and "o" keeps Downtown and
            // Harbor Point.
            var found = clubs.Where(club => string.IsNullOrWhiteSpace(searchQuery) || club.Name.IndexOf(searchQuery, StringComparison.OrdinalIgnoreCase) >= 0);
            // Both coordinates must parse for the sort or the radius to apply. A good latitude
            // with a bad longitude leaves the clubs in seed order. NumberStyles.Float accepts a
            // leading sign, a decimal point and an exponent.
            if (double.TryParse(lat, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var latitude)
                && double.TryParse(lng, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var longitude))
            {
                // OrderBy is stable, so clubs at equal distance keep seed order. From latitude
                // 40.64 and longitude -74.07 the order is Harbor Point, Downtown, Riverside.
                found = found.OrderBy(club => DistanceInMiles(club.Location, latitude, longitude));
                // The radius filter runs after sorting and computes each distance again. An
                // unparsed distance, which GetClubsAsync always passes, keeps every club. A
                // distance of 0 keeps only a club sitting exactly on the given point.
                if (double.TryParse(distance, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var maxDistance))
                    found = found.Where(club => DistanceInMiles(club.Location, latitude, longitude) <= maxDistance);
            }

            // offset and limit are parsed with int.TryParse in the current culture. Unparsed
            // values mean skip 0 and take int.MaxValue, so nothing is cut. A negative offset skips
            // nothing, and a limit of zero or less yields no clubs. Offset 1 with limit 1 on the
            // unsorted list gives just Riverside.
            found = found.Skip(int.TryParse(offset, out var skip) ? skip : 0).Take(int.TryParse(limit, out var take) ? take : int.MaxValue);
            // Only id, name, telephone and location are copied into the base shape, so timezone
            // and occupancy never appear in search results.
            return new BffClubs
            {
                Clubs = new ObservableCollection<BffBaseClub>(found.Select(club => new BffBaseClub { GaldalinClubId = club.GaldalinClubId, Name = club.Name, Telephone = club.Telephone, Location = club.Location }))
            };
        }
    }
}
