/*
 * Holds the path of every GALDALIN mobile service call as a string constant, with a trailing
 * comment naming the HTTP verb it is sent with. Several constants share one literal and differ
 * only by verb, so the path alone does not identify a call. A segment in braces is filled from the
 * call argument of the same name, so renaming that argument needs the same rename here. Every path
 * starts with "api/v1/" and has no leading slash.
 */
namespace LORVINOR.APIProxy.GALDALIN
{
    /// <summary>
    /// The route of each MobileService call, relative to its BaseUrl; {name} is filled from the
    /// call's argument of that name. The comment gives the HTTP method.
    /// </summary>
    public static class MobileServiceRoutes
    {
        /// <summary>
        /// Paths under "members/me" carry no member id, so which member they address is not part of
        /// the route.
        /// </summary>
        public const string UpdateAccount = "api/v1/members/me/account"; // PUT
        public const string MigrateAccount = "api/v1/accounts/migration"; // POST
        /// <summary>
        /// GetActivities and CreateActivity are the same string, told apart only by GET and POST.
        /// Editing one constant leaves the other unchanged, so a moved endpoint needs both updated.
        /// </summary>
        public const string GetActivities = "api/v1/members/me/activities"; // GET
        public const string CreateActivity = "api/v1/members/me/activities"; // POST
        /// <summary>
        /// With a galdalinActivityId of "a1" this becomes "api/v1/members/me/activities/a1".
        /// GetActivitySummary's "activities/summary" has the same shape, and only the DELETE verb
        /// here separates the two.
        /// </summary>
        public const string DeleteActivity = "api/v1/members/me/activities/{galdalinActivityId}"; // DELETE
        public const string DownloadDocument = "api/v1/members/me/documents/{documentId}"; // GET
        public const string GetAgreementInformation = "api/v1/members/me/agreement"; // GET
        public const string GetPublicCryptoSettings = "api/v1/settings/crypto"; // GET
        public const string GetGlobalSettings = "api/v1/settings/global"; // GET
        public const string CreateTicket = "api/v1/support/tickets"; // POST
        /// <summary>
        /// Billing reads and writes share this path: GET here and PUT in UpdateBillingInfo.
        /// </summary>
        public const string GetBillingInformation = "api/v1/members/me/billing"; // GET
        public const string GetPaymentMethods = "api/v1/members/me/payment-methods"; // GET
        public const string UpdateBillingInfo = "api/v1/members/me/billing"; // PUT
        public const string GetGuestList = "api/v1/black-card/guests"; // GET
        public const string GetCurrentUserUnlockDetails = "api/v1/members/me/unlock"; // GET
        public const string RemoveBcg = "api/v1/black-card/guests/{galdalinUserId}"; // DELETE
        /// <summary>
        /// GetUnlocked and UnlockBcg share this path, GET to read and POST to unlock, while
        /// RemoveBcg uses the parent path with DELETE. All three fill {galdalinUserId}.
        /// </summary>
        public const string GetUnlocked = "api/v1/black-card/guests/{galdalinUserId}/unlock"; // GET
        public const string UnlockBcg = "api/v1/black-card/guests/{galdalinUserId}/unlock"; // POST
        public const string GetInvitationLink = "api/v1/black-card/invitation"; // GET
        public const string GetClubs = "api/v1/clubs"; // GET
        public const string GetHomeClub = "api/v1/members/me/home-club"; // GET
        public const string GetClubById = "api/v1/clubs/{galdalinClubId}"; // GET
        public const string GetClubCapacityHistory = "api/v1/clubs/{galdalinClubId}/capacity-history"; // GET
        public const string GetClassSchedule = "api/v1/clubs/{galdalinClubId}/classes"; // GET
        public const string EnrollClub = "api/v1/clubs/{galdalinClubId}/enrollment"; // POST
        public const string UnenrollClub = "api/v1/clubs/{galdalinClubId}/unenrollment"; // POST
        public const string CreateAccount = "api/v1/accounts"; // POST
        public const string ProcessLink = "api/v1/links"; // POST
        public const string GetExercises = "api/v1/exercises"; // GET
        public const string GetExerciseById = "api/v1/exercises/{galdalinExerciseId}"; // GET
        public const string Sync = "api/v1/members/me/integrations/sync"; // POST
        public const string GetIfitUserDetails = "api/v1/members/me/ifit"; // GET
        public const string LinkMembershipDeprecated = "api/v1/link-membership-deprecated"; // POST
        public const string GetSchedule = "api/v1/members/me/schedule"; // GET
        public const string GenerateAgreementPreview = "api/v1/offers/{galdalinOfferId}/agreement-preview"; // GET
        public const string RelinkMembership = "api/v1/memberships/relink"; // POST
        public const string LinkMembership = "api/v1/memberships/link"; // POST
        /// <summary>
        /// VerifyEligibility and UpgradeMembership both fill {galdalinMembershipId}. The
        /// eligibility check is a GET on a sub-path of the POST upgrade route.
        /// </summary>
        public const string VerifyEligibility = "api/v1/memberships/{galdalinMembershipId}/upgrade/eligibility"; // GET
        public const string UpgradeMembership = "api/v1/memberships/{galdalinMembershipId}/upgrade"; // POST
        public const string GetOffers = "api/v1/offers"; // GET
        /// <summary>
        /// Sent as POST. Its fixed segment "upgradable" sits where GetOfferByID puts
        /// {galdalinOfferId}, so the verb is what tells a request here from a GET of an offer with
        /// that id.
        /// </summary>
        public const string GetListOfUpgradableOffers = "api/v1/offers/upgradable"; // POST
        public const string GetOfferByID = "api/v1/offers/{galdalinOfferId}"; // GET
        public const string GetPaymentHistoryUsingGET = "api/v1/payment-history"; // GET
        public const string GetPerks = "api/v1/perks"; // GET
        public const string SendPerkLastSeen = "api/v1/perks/last-seen"; // POST
        public const string GetPerkPersonalization = "api/v1/perks/personalization"; // GET
        /// <summary>
        /// Profile read, create and update all use this one path, with GET, POST and PUT.
        /// </summary>
        public const string GetProfile = "api/v1/members/me/profile"; // GET
        public const string CreateProfile = "api/v1/members/me/profile"; // POST
        public const string UpdateProfile = "api/v1/members/me/profile"; // PUT
        /// <summary>
        /// Referrals also share one path: GET lists them and POST creates them.
        /// </summary>
        public const string GetUserReferrals = "api/v1/members/me/referrals"; // GET
        public const string CreateReferralsForUser = "api/v1/members/me/referrals"; // POST
        public const string GetLoyaltyDashboardData = "api/v1/members/me/loyalty"; // GET
        public const string GenerateCheckingReport = "api/v1/members/me/checkins/report"; // POST
        public const string GeneratePaymentReport = "api/v1/members/me/payments/report"; // POST
        /// <summary>
        /// A lookup sent as POST, kept under "accounts" next to CreateAccount and MigrateAccount
        /// rather than under "members/me".
        /// </summary>
        public const string GetAccountStatus = "api/v1/accounts/lookup"; // POST
        public const string GenerateSsoToken = "api/v1/members/me/sso-token"; // POST
        public const string GetSubscriptionConfiguration = "api/v1/settings/subscriptions"; // GET
        public const string SubscriptionSync = "api/v1/members/me/subscriptions/sync"; // POST
        public const string GetActivitySummary = "api/v1/members/me/activities/summary"; // GET
        public const string GetActivityHistoryForDashboard = "api/v1/activity-history-for-dashboard"; // GET
        public const string GetUserDetails = "api/v1/members/me"; // GET
        public const string GetProgramsConfiguration = "api/v1/programs/configuration"; // GET
        public const string GetCheckins = "api/v1/members/me/checkins"; // GET
        public const string GetDashboardCallToActionContent = "api/v1/layouts/dashboard-call-to-action"; // GET
        public const string GetWorkoutsView = "api/v1/workouts/view"; // GET
        public const string GetRoutines = "api/v1/members/me/routines"; // GET
        public const string GetSportsWorkouts = "api/v1/workouts/sports"; // GET
        public const string GetWorkoutById = "api/v1/workout-by-id/{galdalinWorkoutId}"; // GET
    }
}
