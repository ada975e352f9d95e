namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
	using System = global::System;
	using LORVINOR.Models.DTO.GALDALIN.CdeService;
	
		[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.11.3.0 (NJsonSchema v10.4.4.0 (Newtonsoft.Json v12.0.0.0))")]
	public interface IMobileService {
		
		/// <param name="payload">The account update request</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		/// <deprecated>operation marked as deprecated in the OpenAPI contract</deprecated>
		System.Threading.Tasks.Task<GALDALINResponse> UpdateAccountAsync(BffAccountUpdateRequest payload);
		
		/// <summary>Allows to update contact information for a mobile user</summary>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		/// <deprecated>operation marked as deprecated in the OpenAPI contract</deprecated>
		System.Threading.Tasks.Task<GALDALINResponse> UpdateAccountAsync(BffAccountUpdateRequest payload, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="request">The migration request session ticket</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<AccountMigrationResponse>> MigrateAccountAsync(AccountMigrationRequest request);
		
		/// <summary>Allows current mobile user to migrate their account to the GALDALIN backend</summary>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<AccountMigrationResponse>> MigrateAccountAsync(AccountMigrationRequest request, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="pageNumber">Page number </param>
		/// <param name="pageSize">Page size. If not specified then default is 20. Max size is 20_000.</param>
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffActivitiesResponse>> GetActivitiesAsync(int? pageNumber, int? pageSize);
		
		/// <summary>returns list of user activities filtered by client id</summary>
		/// <param name="pageNumber">Page number </param>
		/// <param name="pageSize">Page size. If not specified then default is 20. Max size is 20_000.</param>
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffActivitiesResponse>> GetActivitiesAsync(int? pageNumber, int? pageSize, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="createActivityRequest">Activity Request</param>
		/// <returns>Created</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<ActivityCreatedResponse>> CreateActivityAsync(CreateActivityRequest createActivityRequest);
		
		/// <returns>Created</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<ActivityCreatedResponse>> CreateActivityAsync(CreateActivityRequest createActivityRequest, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinActivityId">Activity id</param>
		/// <returns>No Content</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> DeleteActivityAsync(string galdalinActivityId);
		
		/// <returns>No Content</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> DeleteActivityAsync(string galdalinActivityId, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="documentId">The document id</param>
		/// <returns>Success</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<FileResponse> DownloadDocumentAsync(string documentId);
		
		/// <returns>Success</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<FileResponse> DownloadDocumentAsync(string documentId, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Get agreement information</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<AgreementInformation>> GetAgreementInformationAsync();
		
		/// <summary>Get agreement information</summary>
		/// <returns>Get agreement information</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<AgreementInformation>> GetAgreementInformationAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync();
		
		/// <summary>Get all app public cypher , pub key and cypher versions</summary>
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <summary>Returns the global settings of app</summary>
		/// <returns>Returns the app global settings</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<AppGlobalSettings>> GetGlobalSettingsAsync();
		
		/// <returns>Returns the app global settings</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<AppGlobalSettings>> GetGlobalSettingsAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="request">The support ticket request</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<SupportTicketResponse>> CreateTicketAsync(SupportTicketRequest request);
		
		/// <summary>Create a support ticket if the user has trouble with his profile</summary>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<SupportTicketResponse>> CreateTicketAsync(SupportTicketRequest request, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BillingInfoDetails>> GetBillingInformationAsync();
		
		/// <summary>Gets billing info</summary>
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BillingInfoDetails>> GetBillingInformationAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<PaymentMethods>> GetPaymentMethodsAsync();
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<PaymentMethods>> GetPaymentMethodsAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="payload">The request payload</param>
		/// <returns>Update successful</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> UpdateBillingInfoAsync(UpdateBillingInfoRequest payload);
		
		/// <returns>Update successful</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> UpdateBillingInfoAsync(UpdateBillingInfoRequest payload, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Returns a list of guest info that were succesfully invited.</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>> GetGuestListAsync();
		
		/// <summary>Returns the guest list</summary>
		/// <returns>Returns a list of guest info that were succesfully invited.</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffBlackCardGuest>>> GetGuestListAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Bcg Unlocked Response</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetCurrentUserUnlockDetailsAsync();
		
		/// <returns>Bcg Unlocked Response</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetCurrentUserUnlockDetailsAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinUserId">Guest User' GALDALIN ID</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> RemoveBcgAsync(string galdalinUserId);
		
		System.Threading.Tasks.Task<GALDALINResponse> RemoveBcgAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinUserId">Guest User' GALDALIN ID</param>
		/// <returns>BCG unlock status</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetUnlockedAsync(string galdalinUserId);
		
		System.Threading.Tasks.Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> GetUnlockedAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinUserId">BCG User ID</param>
		/// <returns>BCG unlocked response</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> UnlockBcgAsync(string galdalinUserId);
		
		/// <returns>BCG unlocked response</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffBlackCardGuestUnlockedResponse>> UnlockBcgAsync(string galdalinUserId, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Returns Link for Invitation</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BlackCardInvitation>> GetInvitationLinkAsync();
		
		/// <summary>Returns Link for Invitation</summary>
		/// <returns>Returns Link for Invitation</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BlackCardInvitation>> GetInvitationLinkAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="lat">latitude (unsigned float decimal from -90 to +90)</param>
		/// <param name="long">longitude (unsigned float decimal from  -180 to +180)</param>
		/// <param name="searchQuery">query to search and filter user clubs</param>
		/// <returns>The available Clubs/Gyms</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffClubs>> GetClubsAsync(string lat, string @long, string searchQuery);
		
		/// <returns>The available Clubs/Gyms</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffClubs>> GetClubsAsync(string lat, string @long, string searchQuery, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="includeOccupancy">Defines if the response should include club occupancy information</param>
		/// <param name="galdalinClubId">Gym id</param>
		/// <returns>Club Info</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffExtendedClub>> GetHomeClubAsync(bool? includeOccupancy, string galdalinClubId);
		
		/// <returns>Club Info</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffExtendedClub>> GetHomeClubAsync(bool? includeOccupancy, string galdalinClubId, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Club Info</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffExtendedClub>> GetClubByIdAsync(bool? includeOccupancy, string galdalinClubId);
		
		/// <returns>Club Info</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffExtendedClub>> GetClubByIdAsync(bool? includeOccupancy, string galdalinClubId, System.Threading.CancellationToken cancellationToken);
		
		/// <summary>Returns the capacity history of the club for todayTomorrow and lastWeek.</summary>
		/// <returns>Club capacity history</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId);
		
		/// <returns>Club capacity history</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="attendee">Attendee Type</param>
		/// <param name="endDate">End Date</param>
		/// <param name="galdalinClubId">GALDALIN Club Id</param>
		/// <param name="startDate">Start Date</param>
		/// <returns>ClassScheduleResponse</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffClassScheduleResponse>> GetClassScheduleAsync(string attendee, string endDate, string galdalinClubId, string startDate);
		
		/// <returns>ClassScheduleResponse</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffClassScheduleResponse>> GetClassScheduleAsync(string attendee, string endDate, string galdalinClubId, string startDate, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinClubId">The club id</param>
		/// <param name="request">The request payload</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> EnrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request);
		
		System.Threading.Tasks.Task<GALDALINResponse> EnrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinClubId">The club id</param>
		/// <param name="request">The request payload</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> UnenrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request);
		
		System.Threading.Tasks.Task<GALDALINResponse> UnenrollClubAsync(string galdalinClubId, GALDALINEventEnrollment request, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="request">The account creation request</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffAccountCreatedResponse>> CreateAccountAsync(BffAccountCreateRequest request);
		
		/// <summary>Allows to create a GALDALIN account for mobile</summary>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffAccountCreatedResponse>> CreateAccountAsync(BffAccountCreateRequest request, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>QR Link processed</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<ConvertedDeeplink>> ProcessLinkAsync(DraftDeeplink body);
		
		/// <returns>QR Link processed</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<ConvertedDeeplink>> ProcessLinkAsync(DraftDeeplink body, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Get all available exercises</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffExercises>> GetExercisesAsync();
		
		/// <returns>Get all available exercises</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffExercises>> GetExercisesAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="extended">Optional paramater to display performance data</param>
		/// <param name="galdalinExerciseId">Exercise Id</param>
		/// <returns>Get all available exercises</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffExercise>> GetExerciseByIdAsync(bool? extended, string galdalinExerciseId);
		
		/// <returns>Get all available exercises</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffExercise>> GetExerciseByIdAsync(bool? extended, string galdalinExerciseId, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="integration">the workout data</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<SyncResponseObject>> SyncAsync(AbstractExternalIntegration integration);
		
		/// <summary>Create a Workout out of an external provider</summary>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<SyncResponseObject>> SyncAsync(AbstractExternalIntegration integration, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Returns the total number of workouts that an iFit user has</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		/// <deprecated>operation marked as deprecated in the OpenAPI contract</deprecated>
		[System.Obsolete]
		System.Threading.Tasks.Task<GALDALINResponse<IfitUserDetails>> GetIfitUserDetailsAsync();
		
		/// <summary>Gets the number of workouts for a user linked with iFit</summary>
		/// <returns>Returns the total number of workouts that an iFit user has</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		/// <deprecated>operation marked as deprecated in the OpenAPI contract</deprecated>
		[System.Obsolete]
		System.Threading.Tasks.Task<GALDALINResponse<IfitUserDetails>> GetIfitUserDetailsAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="request">The membership lookup request payload</param>
		/// <returns>Membership relinking link data</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		/// <deprecated>operation marked as deprecated in the OpenAPI contract</deprecated>
		[System.Obsolete]
		System.Threading.Tasks.Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipDeprecatedAsync(BffLinkMembershipRequest request);
		
		/// <summary>Allows the mobile user to link a membership to their profile</summary>
		/// <returns>Membership relinking link data</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		/// <deprecated>operation marked as deprecated in the OpenAPI contract</deprecated>
		[System.Obsolete]
		System.Threading.Tasks.Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipDeprecatedAsync(BffLinkMembershipRequest request, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>List of live streams</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>> GetScheduleAsync();
		
		/// <returns>List of live streams</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<LiveStreamScheduleDto>>> GetScheduleAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinOfferId">Offer id</param>
		/// <returns>Generate agreement preview</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<FileResponse> GenerateAgreementPreviewAsync(string galdalinOfferId);
		
		/// <returns>Generate agreement preview</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<FileResponse> GenerateAgreementPreviewAsync(string galdalinOfferId, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="request">The membership relink request</param>
		/// <returns>Membership relinking link data</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<LinkMembershipResponse>> RelinkMembershipAsync(BffReLinkMembershipRequest request);
		
		/// <summary>Allows the mobile user to link a membership to their profile</summary>
		/// <returns>Membership relinking link data</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<LinkMembershipResponse>> RelinkMembershipAsync(BffReLinkMembershipRequest request, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="request">The membership lookup request payload</param>
		/// <returns>Membership relinking link data</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipAsync(BffLinkMembershipRequest request);
		
		/// <summary>Allows the mobile user to link a membership to their profile</summary>
		/// <returns>Membership relinking link data</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<LinkMembershipResponse>> LinkMembershipAsync(BffLinkMembershipRequest request, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinMembershipId">The membership id</param>
		/// <returns>Membership upgrade selection list</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<UpgradeEligibilityResponse>> VerifyEligibilityAsync(string galdalinMembershipId);
		
		/// <summary>Allows the mobile user to know the list of eligible memberships to upgrade for the current one</summary>
		/// <returns>Membership upgrade selection list</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<UpgradeEligibilityResponse>> VerifyEligibilityAsync(string galdalinMembershipId, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinMembershipId">the id of the current membership of the user</param>
		/// <param name="upgradeRequest">the request payload</param>
		/// <returns>Membership upgraded</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> UpgradeMembershipAsync(string galdalinMembershipId, GaldalinMembershipUpgradeRequest upgradeRequest);
		
		/// <returns>Membership upgraded</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> UpgradeMembershipAsync(string galdalinMembershipId, GaldalinMembershipUpgradeRequest upgradeRequest, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinClubId">Gym ID</param>
		/// <param name="galdalinSponsorId">sponsor's ID</param>
		/// <param name="promoCode">Expected promo code not a UUID</param>
		/// <param name="type">Custom flag to differentiate offer types if there’s any available offer</param>
		/// <returns>The total available offers</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffOffers>> GetOffersAsync(string galdalinClubId, string galdalinSponsorId, string promoCode, string type);
		
		/// <returns>The total available offers</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffOffers>> GetOffersAsync(string galdalinClubId, string galdalinSponsorId, string promoCode, string type, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="offersListRequest">Get Upgradable Offers List request</param>
		/// <returns>Returns list of upgradable offers</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(BffUpgradableOffersListRequest offersListRequest);
		
		/// <returns>Returns list of upgradable offers</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(BffUpgradableOffersListRequest offersListRequest, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinOfferId">Offer Id</param>
		/// <returns>Returns an offer by Id</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffSingleOffer>> GetOfferByIDAsync(string galdalinOfferId);
		
		/// <returns>Returns an offer by Id</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffSingleOffer>> GetOfferByIDAsync(string galdalinOfferId, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="from">from date</param>
		/// <param name="page">Page index, starting from 0</param>
		/// <param name="size">Number of items to fetch in each page</param>
		/// <param name="to">to date</param>
		/// <returns>Payment history</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<PaymentHistoryResponse>> GetPaymentHistoryUsingGETAsync(System.DateTime? from, int? page, int? size, System.DateTime? to);
		
		System.Threading.Tasks.Task<GALDALINResponse<PaymentHistoryResponse>> GetPaymentHistoryUsingGETAsync(System.DateTime? from, int? page, int? size, System.DateTime? to, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="includePersonalization">True for UPDF Version 2.6+</param>
		/// <returns>Returns the B2B Perks</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffPerks>> GetPerksAsync(bool? includePersonalization, System.Collections.Generic.IEnumerable<string> opened_feature_flags);
		
		/// <returns>Returns the B2B Perks</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffPerks>> GetPerksAsync(bool? includePersonalization, System.Collections.Generic.IEnumerable<string> opened_feature_flags, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="perkLastSeen">Perk Last seen</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> SendPerkLastSeenAsync(PerkLastSeen perkLastSeen);
		
		/// <summary>Sends Perk last seen information to GALDALIN</summary>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> SendPerkLastSeenAsync(PerkLastSeen perkLastSeen, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffPerkPersonalization>> GetPerkPersonalizationAsync();
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffPerkPersonalization>> GetPerkPersonalizationAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffProfile>> GetProfileAsync();
		
		/// <summary>Allows the mobile user to get their profile</summary>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffProfile>> GetProfileAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="profile">The request payload</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> CreateProfileAsync(BffProfile profile);
		
		System.Threading.Tasks.Task<GALDALINResponse> CreateProfileAsync(BffProfile profile, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="profile">The request payload</param>
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> UpdateProfileAsync(BffProfile profile);
		
		/// <returns>Accepted</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> UpdateProfileAsync(BffProfile profile, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Returns the configurable referral rewards for that user.</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<UserReferrals>> GetUserReferralsAsync(bool? autoReset);
		
		/// <summary>Get user available referrals</summary>
		/// <returns>Returns the configurable referral rewards for that user.</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<UserReferrals>> GetUserReferralsAsync(bool? autoReset, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> CreateReferralsForUserAsync();
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse> CreateReferralsForUserAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Returns the loyalty dashboard details</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<LoyaltyDashboardData>> GetLoyaltyDashboardDataAsync();
		
		System.Threading.Tasks.Task<GALDALINResponse<LoyaltyDashboardData>> GetLoyaltyDashboardDataAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="payload">Report request</param>
		/// <returns>Success</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<FileResponse> GenerateCheckingReportAsync(CheckinHistoryReportRequest payload);
		
		/// <returns>Success</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<FileResponse> GenerateCheckingReportAsync(CheckinHistoryReportRequest payload, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="payload">The request payload</param>
		/// <returns>Success</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<FileResponse> GeneratePaymentReportAsync(PaymentHistoryReportRequest payload);
		
		/// <returns>Success</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<FileResponse> GeneratePaymentReportAsync(PaymentHistoryReportRequest payload, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="body">no params</param>
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffAccountLookupResponse>> GetAccountStatusAsync(BffAccountLookupRequest body);
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffAccountLookupResponse>> GetAccountStatusAsync(BffAccountLookupRequest body, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Returns sso login token</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<GeneratedSsoToken>> GenerateSsoTokenAsync();
		
		/// <summary>Generates a token that can be used for single sign on from the mobile to the webview</summary>
		/// <returns>Returns sso login token</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<GeneratedSsoToken>> GenerateSsoTokenAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync();
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <returns>OK</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription subscription);
		
		System.Threading.Tasks.Task<GALDALINResponse<BffDigitalMembershipCreatedResponse>> SubscriptionSyncAsync(AbstractBffSubscription subscription, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="endDate">End Date</param>
		/// <param name="startDate">Start Date</param>
		/// <returns>All loaded activities and recent ones until latest snapshot</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffActivitySummaryResponse>> GetActivitySummaryAsync(string endDate, string startDate);
		
		/// <summary>this is the description for the activity summary</summary>
		/// <returns>All loaded activities and recent ones until latest snapshot</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffActivitySummaryResponse>> GetActivitySummaryAsync(string endDate, string startDate, System.Threading.CancellationToken cancellationToken);
		
		/// <summary>The member's activities for the dashboard: those of the given week, of the given month, and the latest</summary>
		/// <returns>OK</returns>
		System.Threading.Tasks.Task<GALDALINResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(System.DateTime startOfMonth, System.DateTime endOfMonth, System.DateTime startOfWeek, System.DateTime endOfWeek);
		
		/// <returns>OK</returns>
		System.Threading.Tasks.Task<GALDALINResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(System.DateTime startOfMonth, System.DateTime endOfMonth, System.DateTime startOfWeek, System.DateTime endOfWeek, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="countryCode">The current country code of the device</param>
		/// <returns>Get all user details</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffUserDetails>> GetUserDetailsAsync(string countryCode, System.Collections.Generic.IEnumerable<string> includePrograms);
		
		/// <summary>get_user_details</summary>
		/// <returns>Get all user details</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffUserDetails>> GetUserDetailsAsync(string countryCode, System.Collections.Generic.IEnumerable<string> includePrograms, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Get all programs, including configured rewards</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>> GetProgramsConfigurationAsync(System.Collections.Generic.IEnumerable<string> includePrograms);
		
		/// <summary>Get program configuration for specific user</summary>
		/// <returns>Get all programs, including configured rewards</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<System.Collections.ObjectModel.ObservableCollection<BlackCardGuestProgramDetails>>> GetProgramsConfigurationAsync(System.Collections.Generic.IEnumerable<string> includePrograms, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="from">from date</param>
		/// <param name="page">Page index should not pass by default</param>
		/// <param name="galdalinMembershipId">GALDALIN membership ID</param>
		/// <param name="size">Number of items to fetch in each page</param>
		/// <param name="to">To date</param>
		/// <returns>Checkin history</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<CheckInHistoryResponse>> GetCheckinsAsync(System.DateTime? from, int? page, string galdalinMembershipId, int? size, System.DateTime? to);
		
		/// <summary>Get Checkin history</summary>
		/// <returns>Checkin history</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<CheckInHistoryResponse>> GetCheckinsAsync(System.DateTime? from, int? page, string galdalinMembershipId, int? size, System.DateTime? to, System.Threading.CancellationToken cancellationToken);
		
		/// <summary>Used to get dashboard call to action content</summary>
		/// <returns>CTA Content</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<RedirectView>> GetDashboardCallToActionContentAsync();
		
		System.Threading.Tasks.Task<GALDALINResponse<RedirectView>> GetDashboardCallToActionContentAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="includeRoutines">If of the client chooses to also get the routines in the response.</param>
		/// <returns>Paginated workouts set with optional routines</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffWorkoutsResponse>> GetWorkoutsViewAsync(bool? includeRoutines);
		
		System.Threading.Tasks.Task<GALDALINResponse<BffWorkoutsResponse>> GetWorkoutsViewAsync(bool? includeRoutines, System.Threading.CancellationToken cancellationToken);
		
		/// <returns>Returns all routines ever created by the user</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffRoutinesResponse>> GetRoutinesAsync();
		
		/// <returns>Returns all routines ever created by the user</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffRoutinesResponse>> GetRoutinesAsync(System.Threading.CancellationToken cancellationToken);
		
		/// <param name="includeIntegration">Optional parameter to include the general intergation  data</param>
		/// <returns>Returns a list of all user’s sports</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffSportWokoutsResponse>> GetSportsWorkoutsAsync(System.Collections.Generic.IEnumerable<string> includeIntegration);
		
		/// <summary>List of all a user’s sport workouts</summary>
		/// <returns>Returns a list of all user’s sports</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffSportWokoutsResponse>> GetSportsWorkoutsAsync(System.Collections.Generic.IEnumerable<string> includeIntegration, System.Threading.CancellationToken cancellationToken);
		
		/// <param name="galdalinWorkoutId">Workout id</param>
		/// <returns>Get all exercise themes by workout</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffWorkoutDetails>> GetWorkoutByIdAsync(string galdalinWorkoutId);
		
		/// <returns>Get all exercise themes by workout</returns>
		/// <exception cref="Env.Integration.Rest.Exception.BaseClientException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<GALDALINResponse<BffWorkoutDetails>> GetWorkoutByIdAsync(string galdalinWorkoutId, System.Threading.CancellationToken cancellationToken);
	}
	
	/// <summary>Schedule Vimeo Live Stream DTO</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum LiveStreamSourceType {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"YOUTUBE")]
		YOUTUBE = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"VIMEO")]
		VIMEO = 1,
	}
	
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	public enum LookupCode {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"HAS_PASSWORD")]
		HAS_PASSWORD = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"NEEDS_PASSWORD")]
		NEEDS_PASSWORD = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"RESET_PASSWORD_TRIGGERED")]
		RESET_PASSWORD_TRIGGERED = 2,
	}
	
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	public enum MarketingProgramType {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"BLACK_CARD_GUEST")]
		BLACK_CARD_GUEST = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"EXERCISE")]
		Exercise = 1,
	}
	
	/// <summary>Type of membership</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum MemberType {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Classic")]
		Classic = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Classic Plus")]
		Classic_Plus = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Black Card")]
		Black_Card = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Black Card Plus")]
		Black_Card_Plus = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Digital Only (IAP)")]
		Digital_Only__IAP_ = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Digital Only (ABC)")]
		Digital_Only__ABC_ = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Prospect")]
		Prospect = 6,
	}
	
	/// <summary>Offer header label</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum OfferHeaderLabel {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"BLACK_CARD")]
		BLACK_CARD = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CLASSIC")]
		CLASSIC = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"NO_COMMITMENT")]
		NO_COMMITMENT = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PREPAID")]
		PREPAID = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"BLACK_CARD_PF_PLUS")]
		BLACK_CARD_PF_PLUS = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CLASSIC_PF_PLUS")]
		CLASSIC_PF_PLUS = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"DIGITAL_ONLY")]
		DIGITAL_ONLY = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"WHITE_CARD_ECONOMY")]
		WHITE_CARD_ECONOMY = 7,
	}
	
	/// <summary>Perk display mode</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum PerkDisplayMode {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SINGLE ROW")]
		SINGLE_ROW = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"DISPLAY ALL")]
		DISPLAY_ALL = 1,
	}
	
	/// <summary>The category of a plan - some of those are still unknown, so we need a default/unknown value</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum PlanCategory {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"BC")]
		BC = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PREPAY")]
		PREPAY = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MONTHLY")]
		MONTHLY = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"UNKNOWN")]
		UNKNOWN = 3,
	}
	
	/// <summary>Device type in which the ticket was created</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum SupportTicketDeviceTypes {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"IOS")]
		IOS = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ANDROID")]
		ANDROID = 1,
	}
	
	/// <summary>File extension type</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum SupportTicketImageTypes {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"JPG")]
		JPG = 0,
	}
	
	/// <summary>Support ticket type</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum SupportTicketTypes {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"COOL_IDEA")]
		COOL_IDEA = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"LOGIN_PROBLEM")]
		LOGIN_PROBLEM = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"WORKOUT_PROBLEM")]
		WORKOUT_PROBLEM = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SESSION_PROBLEM")]
		SESSION_PROBLEM = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PROFILE_PROBLEM")]
		PROFILE_PROBLEM = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ACCOUNT_LINKING_PROBLEM")]
		ACCOUNT_LINKING_PROBLEM = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ACTIVITY_LOGGING_PROBLEM")]
		ACTIVITY_LOGGING_PROBLEM = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"DASHBOARD_PROBLEM")]
		DASHBOARD_PROBLEM = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"OTHER")]
		OTHER = 8,
	}
	
	/// <summary>Category for the draft link. It&apos;s optional because it can also be a URL that will be totally ignored by the app</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
	public enum UrlCategory {

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"QR")]
		QR = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"UNKNOWN")]
		UNKNOWN = 1,

		Default = QR,

		Auto = UNKNOWN,
	}

}
