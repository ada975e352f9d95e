/*
 * Wraps the mobile API's HTTP endpoints in typed async methods. Each endpoint has two overloads:
 * one passes CancellationToken.None to the other, which builds the URL with BuildUrl and hands it
 * to SendAsync or, for documents and reports, to SendFileAsync. Those turn the body into JSON
 * through CreateRequest, send it with the injected HttpClient, and then deserialize the JSON
 * answer, return the open download stream, or throw what CreateException builds. Bodies, replies
 * and error bodies share one settings object, built once on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using LORVINOR.Models.DTO.GALDALIN;
using ActivityHistoryForDashboard = LORVINOR.Models.ActivityHistoryForDashboard;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.DTO.GALDALIN.CdeService;

namespace LORVINOR.APIProxy.GALDALIN
{
    /// <summary>
    /// Client for the GALDALIN mobile API. Every call goes to BaseUrl + its route in MobileServiceRoutes:
    /// values named in the route fill it, the other simple values go in the query string, the request
    /// object goes as the JSON body. A status outside 2xx throws GALDALINException, typed by the error body.
    /// </summary>
    public partial class MobileService : IMobileService
    {
        /// <summary>
        /// Empty by default, so BuildUrl yields a path such as "/route". CreateRequest makes it a
        /// relative Uri, which HttpClient resolves against its BaseAddress; HttpClient throws
        /// InvalidOperationException when it has none.
        /// </summary>
        private string _baseUrl = "";
        /// <summary>
        /// Every request goes through this client, so its BaseAddress, timeout and default headers
        /// apply to each call.
        /// </summary>
        private System.Net.Http.HttpClient _httpClient;
        /// <summary>
        /// Built on first access by CreateSerializerSettings. Lazy's default thread-safety mode
        /// runs that factory only once, even when the first calls race on several threads.
        /// </summary>
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        /// <summary>
        /// Stores the client without checking it; a null client fails only when the first request
        /// is sent, with a NullReferenceException.
        /// </summary>
        public MobileService(System.Net.Http.HttpClient httpClient)
        {
            _httpClient = httpClient;
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(CreateSerializerSettings);
        }

        /// <summary>
        /// Creates Newtonsoft's default settings and then lets the UpdateJsonSerializerSettings
        /// hook change them. When that hook has no body, the call does nothing and the defaults
        /// stay.
        /// </summary>
        private Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
        {
            var settings = new Newtonsoft.Json.JsonSerializerSettings();
            UpdateJsonSerializerSettings(settings);
            return settings;
        }

        /// <summary>
        /// Read afresh by every BuildUrl call, so a change affects only requests whose URL is built
        /// afterwards; a URL already built keeps the old base.
        /// </summary>
        public string BaseUrl
        {
            get { return _baseUrl; }
            set { _baseUrl = value; }
        }

        /// <summary>
        /// The first read builds the settings and every later read returns that same instance, so
        /// changing it afterwards changes all later serialization.
        /// </summary>
        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get { return _settings.Value; } }

        /// <summary>
        /// Runs once, inside CreateSerializerSettings, before the settings are first used. Whatever
        /// it sets applies to every request body, reply and error body.
        /// </summary>
        partial void UpdateJsonSerializerSettings(Newtonsoft.Json.JsonSerializerSettings settings);

        /// <summary>
        /// The short overload passes CancellationToken.None, so its request can end only by
        /// completing, by failing, or by the client's own timeout. This call is a PUT with the
        /// payload as JSON body, and its non-generic result keeps only the status and the headers.
        /// </summary>
        public Task<GALDALINResponse> UpdateAccountAsync(BffAccountUpdateRequest payload) => UpdateAccountAsync(payload, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> UpdateAccountAsync(BffAccountUpdateRequest payload, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Put, BuildUrl(MobileServiceRoutes.UpdateAccount), payload, cancellationToken);

        public Task<GALDALINResponse<AccountMigrationResponse>> MigrateAccountAsync(AccountMigrationRequest request) => MigrateAccountAsync(request, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<AccountMigrationResponse>> MigrateAccountAsync(AccountMigrationRequest request, System.Threading.CancellationToken cancellationToken) => SendAsync<AccountMigrationResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.MigrateAccount), request, cancellationToken);

        /// <summary>
        /// A null page value adds nothing to the URL. When the route names neither value,
        /// pageNumber 2 and pageSize 20 give "?pageNumber=2&amp;pageSize=20", with the numbers
        /// written in the invariant culture.
        /// </summary>
        public Task<GALDALINResponse<BffActivitiesResponse>> GetActivitiesAsync(int? pageNumber, int? pageSize) => GetActivitiesAsync(pageNumber, pageSize, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffActivitiesResponse>> GetActivitiesAsync(int? pageNumber, int? pageSize, System.Threading.CancellationToken cancellationToken) => SendAsync<BffActivitiesResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetActivities, "pageNumber", pageNumber, "pageSize", pageSize), null, cancellationToken);

        /// <summary>
        /// POST with the request as body; properties left null in CreateActivityRequest are left
        /// out of the JSON.
        /// </summary>
        public Task<GALDALINResponse<ActivityCreatedResponse>> CreateActivityAsync(CreateActivityRequest createActivityRequest) => CreateActivityAsync(createActivityRequest, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<ActivityCreatedResponse>> CreateActivityAsync(CreateActivityRequest createActivityRequest, System.Threading.CancellationToken cancellationToken) => SendAsync<ActivityCreatedResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.CreateActivity), createActivityRequest, cancellationToken);

        /// <summary>
        /// If the route holds {galdalinActivityId}, a null id throws ArgumentNullException before
        /// anything is sent, and an id such as "a/b" is escaped to "a%2Fb", so it stays one path
        /// segment.
        /// </summary>
        public Task<GALDALINResponse> DeleteActivityAsync(string galdalinActivityId) => DeleteActivityAsync(galdalinActivityId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> DeleteActivityAsync(string galdalinActivityId, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Delete, BuildUrl(MobileServiceRoutes.DeleteActivity, "galdalinActivityId", galdalinActivityId), null, cancellationToken);

        /// <summary>
        /// The document comes back as an open stream inside FileResponse. The HTTP response is not
        /// disposed until the caller disposes that FileResponse, so the caller must do so.
        /// </summary>
        public Task<FileResponse> DownloadDocumentAsync(string documentId) => DownloadDocumentAsync(documentId, System.Threading.CancellationToken.None);
        public Task<FileResponse> DownloadDocumentAsync(string documentId, System.Threading.CancellationToken cancellationToken) => SendFileAsync(HttpMethod.Get, BuildUrl(MobileServiceRoutes.DownloadDocument, "documentId", documentId), null, null, cancellationToken);

        public Task<GALDALINResponse<AgreementInformation>> GetAgreementInformationAsync() => GetAgreementInformationAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<AgreementInformation>> GetAgreementInformationAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<AgreementInformation>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetAgreementInformation), null, cancellationToken);

        public Task<GALDALINResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync() => GetPublicCryptoSettingsAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<PublicCryptoSettings>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetPublicCryptoSettings), null, cancellationToken);

        public Task<GALDALINResponse<AppGlobalSettings>> GetGlobalSettingsAsync() => GetGlobalSettingsAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<AppGlobalSettings>> GetGlobalSettingsAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<AppGlobalSettings>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetGlobalSettings), null, cancellationToken);

        /// <summary>
        /// SupportTicketResponse keeps each property of the answer in its extension data, so
        /// whatever JSON object the server returns is held as it came.
        /// </summary>
        public Task<GALDALINResponse<SupportTicketResponse>> CreateTicketAsync(SupportTicketRequest request) => CreateTicketAsync(request, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<SupportTicketResponse>> CreateTicketAsync(SupportTicketRequest request, System.Threading.CancellationToken cancellationToken) => SendAsync<SupportTicketResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.CreateTicket), request, cancellationToken);

        public Task<GALDALINResponse<BillingInfoDetails>> GetBillingInformationAsync() => GetBillingInformationAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BillingInfoDetails>> GetBillingInformationAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<BillingInfoDetails>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetBillingInformation), null, cancellationToken);

        public Task<GALDALINResponse<PaymentMethods>> GetPaymentMethodsAsync() => GetPaymentMethodsAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<PaymentMethods>> GetPaymentMethodsAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<PaymentMethods>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetPaymentMethods), null, cancellationToken);

        /// <summary>
        /// PUT whose only body property is EncryptedData; a null EncryptedData is omitted, and the
        /// body is then the empty object "{}".
        /// </summary>
        public Task<GALDALINResponse> UpdateBillingInfoAsync(UpdateBillingInfoRequest payload) => UpdateBillingInfoAsync(payload, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> UpdateBillingInfoAsync(UpdateBillingInfoRequest payload, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Put, BuildUrl(MobileServiceRoutes.UpdateBillingInfo), payload, cancellationToken);

        /// <summary>
        /// The list is read straight from a JSON array; an empty reply body gives a response that
        /// holds null, not an empty collection.
        /// </summary>
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>> GetGuestListAsync() => GetGuestListAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>> GetGuestListAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetGuestList), null, cancellationToken);

        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetCurrentUserUnlockDetailsAsync() => GetCurrentUserUnlockDetailsAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetCurrentUserUnlockDetailsAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<BffBlackCardGuestUnlockedResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetCurrentUserUnlockDetails), null, cancellationToken);

        /// <summary>
        /// DELETE keyed by the user id. Here and in the two calls below, a null id throws
        /// ArgumentNullException when the route holds its placeholder, and the id is sent as a
        /// query pair otherwise.
        /// </summary>
        public Task<GALDALINResponse> RemoveBcgAsync(string galdalinUserId) => RemoveBcgAsync(galdalinUserId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> RemoveBcgAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Delete, BuildUrl(MobileServiceRoutes.RemoveBcg, "galdalinUserId", galdalinUserId), null, cancellationToken);

        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetUnlockedAsync(string galdalinUserId) => GetUnlockedAsync(galdalinUserId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetUnlockedAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken) => SendAsync<BffBlackCardGuestUnlockedResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetUnlocked, "galdalinUserId", galdalinUserId), null, cancellationToken);

        /// <summary>
        /// A POST without a body: CreateRequest then adds no Content, so no Content-Type header is
        /// sent.
        /// </summary>
        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> UnlockBcgAsync(string galdalinUserId) => UnlockBcgAsync(galdalinUserId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> UnlockBcgAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken) => SendAsync<BffBlackCardGuestUnlockedResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.UnlockBcg, "galdalinUserId", galdalinUserId), null, cancellationToken);

        public Task<GALDALINResponse<BlackCardInvitation>> GetInvitationLinkAsync() => GetInvitationLinkAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BlackCardInvitation>> GetInvitationLinkAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<BlackCardInvitation>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetInvitationLink), null, cancellationToken);

        public Task<GALDALINResponse<BffClubs>> GetClubsAsync(string lat, string @long, string searchQuery) => GetClubsAsync(lat, @long, searchQuery, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffClubs>> GetClubsAsync(string lat, string @long, string searchQuery, System.Threading.CancellationToken cancellationToken) => SendAsync<BffClubs>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetClubs, "lat", lat, "long", @long, "searchQuery", searchQuery), null, cancellationToken);

        public Task<GALDALINResponse<BffExtendedClub>> GetHomeClubAsync(bool? includeOccupancy, string galdalinClubId) => GetHomeClubAsync(includeOccupancy, galdalinClubId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffExtendedClub>> GetHomeClubAsync(bool? includeOccupancy, string galdalinClubId, System.Threading.CancellationToken cancellationToken) => SendAsync<BffExtendedClub>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetHomeClub, "includeOccupancy", includeOccupancy, "galdalinClubId", galdalinClubId), null, cancellationToken);

        public Task<GALDALINResponse<BffExtendedClub>> GetClubByIdAsync(bool? includeOccupancy, string galdalinClubId) => GetClubByIdAsync(includeOccupancy, galdalinClubId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffExtendedClub>> GetClubByIdAsync(bool? includeOccupancy, string galdalinClubId, System.Threading.CancellationToken cancellationToken) => SendAsync<BffExtendedClub>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetClubById, "includeOccupancy", includeOccupancy, "galdalinClubId", galdalinClubId), null, cancellationToken);

        public Task<GALDALINResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId) => GetClubCapacityHistoryAsync(galdalinClubId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId, System.Threading.CancellationToken cancellationToken) => SendAsync<BffClubCapacityHistoryResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetClubCapacityHistory, "galdalinClubId", galdalinClubId), null, cancellationToken);

        /// <summary>
        /// These dates are strings, so they go into the URL exactly as the caller formats them,
        /// only escaped; ConvertToString's date formatting applies only to DateTime and
        /// DateTimeOffset values.
        /// </summary>
        public Task<GALDALINResponse<BffClassScheduleResponse>> GetClassScheduleAsync(string attendee, string endDate, string galdalinClubId, string startDate) => GetClassScheduleAsync(attendee, endDate, galdalinClubId, startDate, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffClassScheduleResponse>> GetClassScheduleAsync(string attendee, string endDate, string galdalinClubId, string startDate, System.Threading.CancellationToken cancellationToken) => SendAsync<BffClassScheduleResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetClassSchedule, "attendee", attendee, "endDate", endDate, "galdalinClubId", galdalinClubId, "startDate", startDate), null, cancellationToken);

        /// <summary>
        /// Enroll and unenroll both POST the same GALDALINEventEnrollment body and differ only in
        /// their route.
        /// </summary>
        public Task<GALDALINResponse> EnrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request) => EnrollClubAsync(galdalinClubId, request, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> EnrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Post, BuildUrl(MobileServiceRoutes.EnrollClub, "galdalinClubId", galdalinClubId), request, cancellationToken);

        public Task<GALDALINResponse> UnenrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request) => UnenrollClubAsync(galdalinClubId, request, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> UnenrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Post, BuildUrl(MobileServiceRoutes.UnenrollClub, "galdalinClubId", galdalinClubId), request, cancellationToken);

        public Task<GALDALINResponse<BffAccountCreatedResponse>> CreateAccountAsync(BffAccountCreateRequest request) => CreateAccountAsync(request, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffAccountCreatedResponse>> CreateAccountAsync(BffAccountCreateRequest request, System.Threading.CancellationToken cancellationToken) => SendAsync<BffAccountCreatedResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.CreateAccount), request, cancellationToken);

        public Task<GALDALINResponse<ConvertedDeeplink>> ProcessLinkAsync(DraftDeeplink body) => ProcessLinkAsync(body, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<ConvertedDeeplink>> ProcessLinkAsync(DraftDeeplink body, System.Threading.CancellationToken cancellationToken) => SendAsync<ConvertedDeeplink>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.ProcessLink), body, cancellationToken);

        public Task<GALDALINResponse<BffExercises>> GetExercisesAsync() => GetExercisesAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffExercises>> GetExercisesAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<BffExercises>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetExercises), null, cancellationToken);

        public Task<GALDALINResponse<BffExercise>> GetExerciseByIdAsync(bool? extended, string galdalinExerciseId) => GetExerciseByIdAsync(extended, galdalinExerciseId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffExercise>> GetExerciseByIdAsync(bool? extended, string galdalinExerciseId, System.Threading.CancellationToken cancellationToken) => SendAsync<BffExercise>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetExerciseById, "extended", extended, "galdalinExerciseId", galdalinExerciseId), null, cancellationToken);

        /// <summary>
        /// The body is declared as AbstractExternalIntegration, but Newtonsoft serializes the
        /// runtime type of the object passed, so a derived instance's own properties are written
        /// too.
        /// </summary>
        public Task<GALDALINResponse<SyncResponseObject>> SyncAsync(AbstractExternalIntegration integration) => SyncAsync(integration, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<SyncResponseObject>> SyncAsync(AbstractExternalIntegration integration, System.Threading.CancellationToken cancellationToken) => SendAsync<SyncResponseObject>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.Sync), integration, cancellationToken);

        public Task<GALDALINResponse<IfitUserDetails>> GetIfitUserDetailsAsync() => GetIfitUserDetailsAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<IfitUserDetails>> GetIfitUserDetailsAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<IfitUserDetails>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetIfitUserDetails), null, cancellationToken);

        public Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipDeprecatedAsync(BffLinkMembershipRequest request) => LinkMembershipDeprecatedAsync(request, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipDeprecatedAsync(BffLinkMembershipRequest request, System.Threading.CancellationToken cancellationToken) => SendAsync<LinkMembershipResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.LinkMembershipDeprecated), request, cancellationToken);

        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>> GetScheduleAsync() => GetScheduleAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>> GetScheduleAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetSchedule), null, cancellationToken);

        /// <summary>
        /// Like DownloadDocumentAsync, this returns an open stream that the caller must dispose. A
        /// null offer id throws ArgumentNullException if the route holds its placeholder.
        /// </summary>
        public Task<FileResponse> GenerateAgreementPreviewAsync(string galdalinOfferId) => GenerateAgreementPreviewAsync(galdalinOfferId, System.Threading.CancellationToken.None);
        public Task<FileResponse> GenerateAgreementPreviewAsync(string galdalinOfferId, System.Threading.CancellationToken cancellationToken) => SendFileAsync(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GenerateAgreementPreview, "galdalinOfferId", galdalinOfferId), null, null, cancellationToken);

        public Task<GALDALINResponse<LinkMembershipResponse>> RelinkMembershipAsync(BffReLinkMembershipRequest request) => RelinkMembershipAsync(request, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<LinkMembershipResponse>> RelinkMembershipAsync(BffReLinkMembershipRequest request, System.Threading.CancellationToken cancellationToken) => SendAsync<LinkMembershipResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.RelinkMembership), request, cancellationToken);

        public Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipAsync(BffLinkMembershipRequest request) => LinkMembershipAsync(request, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipAsync(BffLinkMembershipRequest request, System.Threading.CancellationToken cancellationToken) => SendAsync<LinkMembershipResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.LinkMembership), request, cancellationToken);

        public Task<GALDALINResponse<UpgradeEligibilityResponse>> VerifyEligibilityAsync(string galdalinMembershipId) => VerifyEligibilityAsync(galdalinMembershipId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<UpgradeEligibilityResponse>> VerifyEligibilityAsync(string galdalinMembershipId, System.Threading.CancellationToken cancellationToken) => SendAsync<UpgradeEligibilityResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.VerifyEligibility, "galdalinMembershipId", galdalinMembershipId), null, cancellationToken);

        public Task<GALDALINResponse> UpgradeMembershipAsync(string galdalinMembershipId, GaldalinMembershipUpgradeRequest upgradeRequest) => UpgradeMembershipAsync(galdalinMembershipId, upgradeRequest, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> UpgradeMembershipAsync(string galdalinMembershipId, GaldalinMembershipUpgradeRequest upgradeRequest, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Post, BuildUrl(MobileServiceRoutes.UpgradeMembership, "galdalinMembershipId", galdalinMembershipId), upgradeRequest, cancellationToken);

        /// <summary>
        /// Four optional strings; each null one is skipped, so with all four null and no
        /// placeholders the URL is the bare route.
        /// </summary>
        public Task<GALDALINResponse<BffOffers>> GetOffersAsync(string galdalinClubId, string galdalinSponsorId, string promoCode, string type) => GetOffersAsync(galdalinClubId, galdalinSponsorId, promoCode, type, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffOffers>> GetOffersAsync(string galdalinClubId, string galdalinSponsorId, string promoCode, string type, System.Threading.CancellationToken cancellationToken) => SendAsync<BffOffers>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetOffers, "galdalinClubId", galdalinClubId, "galdalinSponsorId", galdalinSponsorId, "promoCode", promoCode, "type", type), null, cancellationToken);

        /// <summary>
        /// A POST that reads data: the request object goes as body, and the reply is a JSON array
        /// of offers.
        /// </summary>
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(BffUpgradableOffersListRequest offersListRequest) => GetListOfUpgradableOffersAsync(offersListRequest, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(BffUpgradableOffersListRequest offersListRequest, System.Threading.CancellationToken cancellationToken) => SendAsync<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.GetListOfUpgradableOffers), offersListRequest, cancellationToken);

        public Task<GALDALINResponse<BffSingleOffer>> GetOfferByIDAsync(string galdalinOfferId) => GetOfferByIDAsync(galdalinOfferId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffSingleOffer>> GetOfferByIDAsync(string galdalinOfferId, System.Threading.CancellationToken cancellationToken) => SendAsync<BffSingleOffer>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetOfferByID, "galdalinOfferId", galdalinOfferId), null, cancellationToken);

        /// <summary>
        /// from and to are DateTime values and are formatted by ConvertToString. Their Kind is not
        /// written, so a local and a UTC value with the same clock reading give the same text.
        /// </summary>
        public Task<GALDALINResponse<PaymentHistoryResponse>> GetPaymentHistoryUsingGETAsync(System.DateTime? from, int? page, int? size, System.DateTime? to) => GetPaymentHistoryUsingGETAsync(from, page, size, to, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<PaymentHistoryResponse>> GetPaymentHistoryUsingGETAsync(System.DateTime? from, int? page, int? size, System.DateTime? to, System.Threading.CancellationToken cancellationToken) => SendAsync<PaymentHistoryResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetPaymentHistoryUsingGET, "from", from, "page", page, "size", size, "to", to), null, cancellationToken);

        /// <summary>
        /// Each flag becomes its own query pair: flags "a" and "b" give
        /// "opened_feature_flags=a&amp;opened_feature_flags=b". A null or empty list adds nothing.
        /// </summary>
        public Task<GALDALINResponse<BffPerks>> GetPerksAsync(bool? includePersonalization, System.Collections.Generic.IEnumerable<string> opened_feature_flags) => GetPerksAsync(includePersonalization, opened_feature_flags, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffPerks>> GetPerksAsync(bool? includePersonalization, System.Collections.Generic.IEnumerable<string> opened_feature_flags, System.Threading.CancellationToken cancellationToken) => SendAsync<BffPerks>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetPerks, "includePersonalization", includePersonalization, "opened_feature_flags", opened_feature_flags), null, cancellationToken);

        /// <summary>
        /// LastSeen travels in the JSON body, so the serializer settings write it, not the "s"
        /// pattern that ConvertToString uses for dates in URLs.
        /// </summary>
        public Task<GALDALINResponse> SendPerkLastSeenAsync(PerkLastSeen perkLastSeen) => SendPerkLastSeenAsync(perkLastSeen, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> SendPerkLastSeenAsync(PerkLastSeen perkLastSeen, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Post, BuildUrl(MobileServiceRoutes.SendPerkLastSeen), perkLastSeen, cancellationToken);

        public Task<GALDALINResponse<BffPerkPersonalization>> GetPerkPersonalizationAsync() => GetPerkPersonalizationAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffPerkPersonalization>> GetPerkPersonalizationAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<BffPerkPersonalization>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetPerkPersonalization), null, cancellationToken);

        public Task<GALDALINResponse<BffProfile>> GetProfileAsync() => GetProfileAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffProfile>> GetProfileAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<BffProfile>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetProfile), null, cancellationToken);

        /// <summary>
        /// CreateProfile POSTs and UpdateProfile PUTs the same BffProfile body, each to its own
        /// route.
        /// </summary>
        public Task<GALDALINResponse> CreateProfileAsync(BffProfile profile) => CreateProfileAsync(profile, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> CreateProfileAsync(BffProfile profile, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Post, BuildUrl(MobileServiceRoutes.CreateProfile), profile, cancellationToken);

        public Task<GALDALINResponse> UpdateProfileAsync(BffProfile profile) => UpdateProfileAsync(profile, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> UpdateProfileAsync(BffProfile profile, System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Put, BuildUrl(MobileServiceRoutes.UpdateProfile), profile, cancellationToken);

        public Task<GALDALINResponse<UserReferrals>> GetUserReferralsAsync(bool? autoReset) => GetUserReferralsAsync(autoReset, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<UserReferrals>> GetUserReferralsAsync(bool? autoReset, System.Threading.CancellationToken cancellationToken) => SendAsync<UserReferrals>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetUserReferrals, "autoReset", autoReset), null, cancellationToken);

        /// <summary>
        /// A POST with neither body nor query values; the result keeps only the status and the
        /// headers.
        /// </summary>
        public Task<GALDALINResponse> CreateReferralsForUserAsync() => CreateReferralsForUserAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse> CreateReferralsForUserAsync(System.Threading.CancellationToken cancellationToken) => SendAsync(HttpMethod.Post, BuildUrl(MobileServiceRoutes.CreateReferralsForUser), null, cancellationToken);

        public Task<GALDALINResponse<LoyaltyDashboardData>> GetLoyaltyDashboardDataAsync() => GetLoyaltyDashboardDataAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<LoyaltyDashboardData>> GetLoyaltyDashboardDataAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<LoyaltyDashboardData>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetLoyaltyDashboardData), null, cancellationToken);

        /// <summary>
        /// A POST whose reply is a file: SendFileAsync asks for application/octet-stream and
        /// returns the stream. On a status outside 2xx, the error body is still read as text for
        /// CreateException.
        /// </summary>
        public Task<FileResponse> GenerateCheckingReportAsync(CheckinHistoryReportRequest payload) => GenerateCheckingReportAsync(payload, System.Threading.CancellationToken.None);
        public Task<FileResponse> GenerateCheckingReportAsync(CheckinHistoryReportRequest payload, System.Threading.CancellationToken cancellationToken) => SendFileAsync(HttpMethod.Post, BuildUrl(MobileServiceRoutes.GenerateCheckingReport), payload, null, cancellationToken);

        public Task<FileResponse> GeneratePaymentReportAsync(PaymentHistoryReportRequest payload) => GeneratePaymentReportAsync(payload, System.Threading.CancellationToken.None);
        public Task<FileResponse> GeneratePaymentReportAsync(PaymentHistoryReportRequest payload, System.Threading.CancellationToken cancellationToken) => SendFileAsync(HttpMethod.Post, BuildUrl(MobileServiceRoutes.GeneratePaymentReport), payload, null, cancellationToken);

        public Task<GALDALINResponse<BffAccountLookupResponse>> GetAccountStatusAsync(BffAccountLookupRequest body) => GetAccountStatusAsync(body, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffAccountLookupResponse>> GetAccountStatusAsync(BffAccountLookupRequest body, System.Threading.CancellationToken cancellationToken) => SendAsync<BffAccountLookupResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.GetAccountStatus), body, cancellationToken);

        /// <summary>
        /// A POST without a body that still expects a JSON object back, deserialized as
        /// GeneratedSsoToken.
        /// </summary>
        public Task<GALDALINResponse<GeneratedSsoToken>> GenerateSsoTokenAsync() => GenerateSsoTokenAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<GeneratedSsoToken>> GenerateSsoTokenAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<GeneratedSsoToken>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.GenerateSsoToken), null, cancellationToken);

        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync() => GetSubscriptionConfigurationAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetSubscriptionConfiguration), null, cancellationToken);

        /// <summary>
        /// As with SyncAsync, the runtime type of the subscription decides which properties go into
        /// the body.
        /// </summary>
        public Task<GALDALINResponse<BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription subscription) => SubscriptionSyncAsync(subscription, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription subscription, System.Threading.CancellationToken cancellationToken) => SendAsync<BffDigitalMembershipCreatedResponse>(HttpMethod.Post, BuildUrl(MobileServiceRoutes.SubscriptionSync), subscription, cancellationToken);

        public Task<GALDALINResponse<BffActivitySummaryResponse>> GetActivitySummaryAsync(string endDate, string startDate) => GetActivitySummaryAsync(endDate, startDate, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffActivitySummaryResponse>> GetActivitySummaryAsync(string endDate, string startDate, System.Threading.CancellationToken cancellationToken) => SendAsync<BffActivitySummaryResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetActivitySummary, "endDate", endDate, "startDate", startDate), null, cancellationToken);

        public Task<GALDALINResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(System.DateTime startOfMonth, System.DateTime endOfMonth, System.DateTime startOfWeek, System.DateTime endOfWeek) => GetActivityHistoryForDashboardAsync(startOfMonth, endOfMonth, startOfWeek, endOfWeek, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(System.DateTime startOfMonth, System.DateTime endOfMonth, System.DateTime startOfWeek, System.DateTime endOfWeek, System.Threading.CancellationToken cancellationToken) => SendAsync<ActivityHistoryForDashboard>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetActivityHistoryForDashboard, "endOfMonth", endOfMonth, "startOfWeek", startOfWeek, "endOfWeek", endOfWeek), startOfMonth, cancellationToken);

        /// <summary>
        /// countryCode and the includePrograms entries become query pairs unless the route names
        /// them; "includePrograms" repeats once for each entry.
        /// </summary>
        public Task<GALDALINResponse<BffUserDetails>> GetUserDetailsAsync(string countryCode, System.Collections.Generic.IEnumerable<string> includePrograms) => GetUserDetailsAsync(countryCode, includePrograms, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffUserDetails>> GetUserDetailsAsync(string countryCode, System.Collections.Generic.IEnumerable<string> includePrograms, System.Threading.CancellationToken cancellationToken) => SendAsync<BffUserDetails>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetUserDetails, "countryCode", countryCode, "includePrograms", includePrograms), null, cancellationToken);

        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>> GetProgramsConfigurationAsync(System.Collections.Generic.IEnumerable<string> includePrograms) => GetProgramsConfigurationAsync(includePrograms, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>> GetProgramsConfigurationAsync(System.Collections.Generic.IEnumerable<string> includePrograms, System.Threading.CancellationToken cancellationToken) => SendAsync<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetProgramsConfiguration, "includePrograms", includePrograms), null, cancellationToken);

        /// <summary>
        /// Mixes three kinds of query values: from and to use ConvertToString's date pattern, page
        /// and size use invariant digits, and the membership id is only escaped. A null one is
        /// skipped, or throws if it fills a placeholder.
        /// </summary>
        public Task<GALDALINResponse<CheckInHistoryResponse>> GetCheckinsAsync(System.DateTime? from, int? page, string galdalinMembershipId, int? size, System.DateTime? to) => GetCheckinsAsync(from, page, galdalinMembershipId, size, to, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<CheckInHistoryResponse>> GetCheckinsAsync(System.DateTime? from, int? page, string galdalinMembershipId, int? size, System.DateTime? to, System.Threading.CancellationToken cancellationToken) => SendAsync<CheckInHistoryResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetCheckins, "from", from, "page", page, "galdalinMembershipId", galdalinMembershipId, "size", size, "to", to), null, cancellationToken);

        /// <summary>
        /// RedirectView keeps "url" in its own property and puts every other property of the reply
        /// in AdditionalProperties.
        /// </summary>
        public Task<GALDALINResponse<RedirectView>> GetDashboardCallToActionContentAsync() => GetDashboardCallToActionContentAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<RedirectView>> GetDashboardCallToActionContentAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<RedirectView>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetDashboardCallToActionContent), null, cancellationToken);

        public Task<GALDALINResponse<BffWorkoutsResponse>> GetWorkoutsViewAsync(bool? includeRoutines) => GetWorkoutsViewAsync(includeRoutines, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffWorkoutsResponse>> GetWorkoutsViewAsync(bool? includeRoutines, System.Threading.CancellationToken cancellationToken) => SendAsync<BffWorkoutsResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetWorkoutsView, "includeRoutines", includeRoutines), null, cancellationToken);

        public Task<GALDALINResponse<BffRoutinesResponse>> GetRoutinesAsync() => GetRoutinesAsync(System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffRoutinesResponse>> GetRoutinesAsync(System.Threading.CancellationToken cancellationToken) => SendAsync<BffRoutinesResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetRoutines), null, cancellationToken);

        /// <summary>
        /// Each entry of includeIntegration becomes its own query pair; a null list sends none.
        /// </summary>
        public Task<GALDALINResponse<BffSportWokoutsResponse>> GetSportsWorkoutsAsync(System.Collections.Generic.IEnumerable<string> includeIntegration) => GetSportsWorkoutsAsync(includeIntegration, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffSportWokoutsResponse>> GetSportsWorkoutsAsync(System.Collections.Generic.IEnumerable<string> includeIntegration, System.Threading.CancellationToken cancellationToken) => SendAsync<BffSportWokoutsResponse>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetSportsWorkouts, "includeIntegration", includeIntegration), null, cancellationToken);

        public Task<GALDALINResponse<BffWorkoutDetails>> GetWorkoutByIdAsync(string galdalinWorkoutId) => GetWorkoutByIdAsync(galdalinWorkoutId, System.Threading.CancellationToken.None);
        public Task<GALDALINResponse<BffWorkoutDetails>> GetWorkoutByIdAsync(string galdalinWorkoutId, System.Threading.CancellationToken cancellationToken) => SendAsync<BffWorkoutDetails>(HttpMethod.Get, BuildUrl(MobileServiceRoutes.GetWorkoutById, "galdalinWorkoutId", galdalinWorkoutId), null, cancellationToken);

        /// <summary>
        /// parameters alternate name and value, so their count must be even; an odd count makes
        /// parameters[i + 1] throw IndexOutOfRangeException. Each name whose {name} appears in the
        /// route fills that placeholder, and every other non-null value becomes a query pair.
        /// Example: route "items/{id}" with ("id", "7", "q", "x y") gives the base followed by
        /// "/items/7?q=x%20y".
        /// </summary>
        private string BuildUrl(string route, params object[] parameters)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            // Trailing slashes on BaseUrl are cut so that exactly one '/' joins it to the route; a
            // null BaseUrl gives a URL that starts with "/".
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append('/').Append(route);
            var separator_ = '?';
            for (var i = 0; i < parameters.Length; i += 2)
            {
                var name_ = (string)parameters[i];
                var value_ = parameters[i + 1];
                var placeholder_ = "{" + name_ + "}";
                // The test is made against the route, while Replace below acts on the whole
                // builder, the base part included.
                if (route.Contains(placeholder_))
                {
                    // A route value cannot be left out, so null throws ArgumentNullException
                    // naming the parameter, rather than leaving an empty segment.
                    if (value_ == null)
                        throw new System.ArgumentNullException(name_);
                    urlBuilder_.Replace(placeholder_, System.Uri.EscapeDataString(ConvertToString(value_, System.Globalization.CultureInfo.InvariantCulture)));
                }
                else if (value_ != null)
                {
                    // A string is IEnumerable<char>, so it is excluded here, or "ab" would become
                    // "name=a&name=b". Other sequences expand into one pair per item, and an empty
                    // sequence adds none. A null item gives an empty value, as in "name=".
                    var items_ = value_ is System.Collections.IEnumerable && !(value_ is string) ? ((System.Collections.IEnumerable)value_).Cast<object>() : new[] { value_ };
                    foreach (var item_ in items_)
                    {
                        urlBuilder_.Append(separator_).Append(System.Uri.EscapeDataString(name_)).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(item_, System.Globalization.CultureInfo.InvariantCulture)));
                        // The first pair opens with '?' and every later one with '&'.
                        separator_ = '&';
                    }
                }
            }
            return urlBuilder_.ToString();
        }

        /// <summary>
        /// The Uri accepts relative text, which HttpClient combines with its BaseAddress. Without a
        /// body the request has no Content, so no Content-Type is sent.
        /// </summary>
        private System.Net.Http.HttpRequestMessage CreateRequest(System.Net.Http.HttpMethod method, string url, object body, string accept)
        {
            var request_ = new System.Net.Http.HttpRequestMessage(method, new System.Uri(url, System.UriKind.RelativeOrAbsolute));
            if (body != null)
            {
                // The body is written with the shared settings into a UTF-8 string whose
                // Content-Type is "application/json; charset=utf-8".
                var json_ = Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonSerializerSettings);
                request_.Content = new System.Net.Http.StringContent(json_, System.Text.Encoding.UTF8, "application/json");
            }
            // Parse throws FormatException on an ill-formed media type; each caller in this class
            // passes either application/json or application/octet-stream.
            request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(accept));
            return request_;
        }

        /// <summary>
        /// Reuses the generic path with object as T, so a 2xx reply is still parsed: a non-empty
        /// body that is not valid JSON throws GALDALINException, while an empty one passes. The
        /// parsed value is then dropped, and only the status and the headers are kept.
        /// </summary>
        private async System.Threading.Tasks.Task<GALDALINResponse> SendAsync(System.Net.Http.HttpMethod method, string url, object body, System.Threading.CancellationToken cancellationToken)
        {
            var response_ = await SendAsync<object>(method, url, body, cancellationToken).ConfigureAwait(false);
            return new GALDALINResponse(response_.StatusCode, response_.Headers);
        }

        /// <summary>
        /// Transport failures and cancellation come out as HttpClient's own exceptions, not as
        /// GALDALINException. The using blocks dispose the request and the response on every path,
        /// because the body has been read fully into text before anything is returned or thrown.
        /// </summary>
        private async System.Threading.Tasks.Task<GALDALINResponse<T>> SendAsync<T>(System.Net.Http.HttpMethod method, string url, object body, System.Threading.CancellationToken cancellationToken)
        {
            using (var request_ = CreateRequest(method, url, body, "application/json"))
            using (var response_ = await _httpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
            {
                // The headers are copied before the body is read, so they can go into both the
                // result and any exception.
                var headers_ = GetHeaders(response_);
                var status_ = (int)response_.StatusCode;
                // A null Content gives empty text, which then counts as an empty body below.
                var responseText_ = response_.Content == null ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Any status outside 200 to 299 throws, including a redirect that HttpClient did
                // not follow.
                if (status_ < 200 || status_ > 299)
                    throw CreateException(status_, responseText_, headers_);

                // An empty or whitespace body, as with status 204, gives default(T): null for a
                // class, 0 or false for a value type.
                if (string.IsNullOrWhiteSpace(responseText_))
                    return new GALDALINResponse<T>(status_, headers_, default(T));
                // A plain-text answer to a string call is taken as it is.
                if (typeof(T) == typeof(string) && !responseText_.TrimStart().StartsWith("\""))
                    return new GALDALINResponse<T>(status_, headers_, (T)(object)responseText_);
                // A body that is not valid JSON for T is wrapped in GALDALINException with the
                // status, the text and the headers, and the JsonException as inner exception;
                // other exception types pass through.
                try
                {
                    return new GALDALINResponse<T>(status_, headers_, Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseText_, JsonSerializerSettings));
                }
                catch (Newtonsoft.Json.JsonException exception)
                {
                    var message = "Could not deserialize the response body string as " + typeof(T).FullName + ".";
                    throw new GALDALINException(message, status_, responseText_, headers_, exception);
                }
            }
        }

        /// <summary>
        /// Unlike SendAsync&lt;T&gt;, nothing here is wrapped in using. On success the request, the
        /// response and the stream pass to FileResponse, which then owns them; on failure both are
        /// disposed here before throwing.
        /// </summary>
        private async System.Threading.Tasks.Task<FileResponse> SendFileAsync(System.Net.Http.HttpMethod method, string url, object body, string cookies, System.Threading.CancellationToken cancellationToken)
        {
            var request_ = CreateRequest(method, url, body, "application/octet-stream");
            // Cookies, when given, are added as one raw Cookie header, without validation of the
            // header value.
            if (!string.IsNullOrEmpty(cookies))
                request_.Headers.TryAddWithoutValidation("Cookie", cookies);
            var response_ = await _httpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            var headers_ = GetHeaders(response_);
            var status_ = (int)response_.StatusCode;
            if (status_ >= 200 && status_ <= 299)
            {
                // The response stays open until the caller disposes the FileResponse.
                var responseStream_ = response_.Content == null ? System.IO.Stream.Null : await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // FileResponse receives both the request and the response, so disposing it
                // releases everything the download holds open.
                return new FileResponse(status_, headers_, responseStream_, request_, response_);
            }

            // The error body is read as text for CreateException, and then the request and the
            // response are disposed, since no FileResponse will own them.
            var responseText_ = response_.Content == null ? string.Empty : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
            response_.Dispose();
            request_.Dispose();
            throw CreateException(status_, responseText_, headers_);
        }

        /// <summary>
        /// Copies the response headers first and then the content headers, such as Content-Type and
        /// Content-Length, so a name found in both ends up with the content value. The dictionary
        /// uses the default case-sensitive comparer, so lookups must match the case HttpClient
        /// reports.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> GetHeaders(System.Net.Http.HttpResponseMessage response)
        {
            var headers_ = System.Linq.Enumerable.ToDictionary(response.Headers, h_ => h_.Key, h_ => h_.Value);
            if (response.Content != null && response.Content.Headers != null)
            {
                foreach (var item_ in response.Content.Headers)
                    headers_[item_.Key] = item_.Value;
            }
            return headers_;
        }

        /// <summary>
        /// A body with "errors" gives GALDALINException&lt;ErrorResponse&gt;, one with "code" or "message"
        /// GALDALINException&lt;APIError&gt;; any other body a plain GALDALINException.
        /// </summary>
        private GALDALINException CreateException(int status, string responseText, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> headers)
        {
            // The message names only the status; the body text and the headers go into the
            // exception separately.
            var message = "The HTTP status code of the response was not expected (" + status + ").";
            try
            {
                // A body that is not a JSON object, such as an array or a bare value, gives null
                // here and falls through to the plain exception. Empty or invalid text makes Parse
                // throw JsonReaderException, which is caught below.
                var body = Newtonsoft.Json.Linq.JToken.Parse(responseText) as Newtonsoft.Json.Linq.JObject;
                var serializer = Newtonsoft.Json.JsonSerializer.Create(JsonSerializerSettings);
                // "errors" is tested first, so a body holding both errors and message takes the
                // ErrorResponse form. A key present with JSON null still counts, because the
                // indexer then returns a null JValue rather than a C# null.
                if (body != null && body["errors"] != null)
                    return new GALDALINException<LORVINOR.Models.DTO.GALDALIN.ErrorResponse>(message, status, responseText, headers, body.ToObject<LORVINOR.Models.DTO.GALDALIN.ErrorResponse>(serializer), null);
                // For example, {"code":"X"} or {"message":"m"} takes this branch and is turned
                // into an APIError with the same serializer settings.
                if (body != null && (body["code"] != null || body["message"] != null))
                    return new GALDALINException<LORVINOR.Models.DTO.GALDALIN.APIError>(message, status, responseText, headers, body.ToObject<LORVINOR.Models.DTO.GALDALIN.APIError>(serializer), null);
            }
            catch (Newtonsoft.Json.JsonException)
            {
            }
            // Reached when the body is not an object, has none of the three keys, or could not be
            // turned into the typed form because ToObject threw a JsonException.
            return new GALDALINException(message, status, responseText ?? string.Empty, headers, null);
        }

        /// <summary>
        /// Formats one URL value with the given culture; BuildUrl passes the invariant culture on
        /// both of its calls.
        /// </summary>
        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return "";
            }

            // Enum values use the EnumMember text when the member has one, so WeightUnit.KILOGRAMS
            // gives "KILOGRAMS". A value that matches no member, such as (WeightUnit)5, has no
            // name and falls through to Convert.ToString, giving "5".
            if (value is System.Enum)
            {
                var name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute))
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null)
                        {
                            // An EnumMember attribute without a Value falls back to the member's
                            // name.
                            return attribute.Value != null ? attribute.Value : name;
                        }
                    }

                    return name;
                }
            }
            else if (value is bool)
            {
                // Lowercased, because Convert.ToString writes a bool as "True" or "False".
                return System.Convert.ToString((bool)value, cultureInfo).ToLowerInvariant();
            }
            else if (value is System.DateTime)
            {
                // The "s" pattern, yyyy-MM-ddTHH:mm:ss, drops fractions of a second and any
                // offset, so two values that differ only in milliseconds give the same text.
                return ((System.DateTime)value).ToString("s", cultureInfo);
            }
            else if (value is System.DateTimeOffset)
            {
                // "O" keeps the fractional seconds and the offset, such as +02:00, so it is
                // written in full.
                return ((System.DateTimeOffset)value).ToString("O", cultureInfo);
            }

            // Other values, such as numbers, go through IConvertible or ToString with the culture
            // given, so 1.5 is written "1.5" whatever the device's locale. A null result becomes
            // an empty string.
            var result = System.Convert.ToString(value, cultureInfo);
            return result == null ? "" : result;
        }
    }
}
