/*
 * Wraps the authenticated mobile service's club, offer, capacity-history and referral calls, sets
 * up the per-user encrypted caches, and maps account-creation failures to result codes. Club and
 * club-info lookups log a GALDALINException and fall back to an empty collection or null. Offer
 * and capacity-history lookups instead wrap every outcome in a GALDALINServicesResponse carrying
 * an error flag and message. The mobile-service properties must be assigned, presumably by
 * InitializeServices, before any request method runs, and InitializeCachingServices must see a
 * user id, live or stored, to build the cache key.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using Microsoft.AppCenter.Crashes;
using LORVINOR.Utilities;
using MethodDecorator;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models;
using static LORVINOR.Models.DTO.GALDALIN.MobileService.MobileServiceDTOExtensions;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<ObservableCollection<BffBaseClub>> GetClubs(string lat, string lon, string searchQuery)
        {
            // This starts as an empty array, so a logged GALDALINException still yields an empty
            // collection rather than null.
            BffBaseClub[] clubServiceResponse = new BffBaseClub[] { };

            try
            {
                // A null or empty search query is sent as "". If the response, its Result or its
                // Clubs list is null, the empty array is kept. Only GALDALINException is caught
                // here; any other exception reaches the caller.
                clubServiceResponse = (await AuthenticatedMobileService.GetClubsAsync(lat, lon, $"{(string.IsNullOrEmpty(searchQuery) ? "" : searchQuery)}")).Result?.Clubs?.ToArray() ?? clubServiceResponse;
            }
            catch (GALDALINException ex)
            {
                Logger.Current.Error(ex);
            }

            ObservableCollection<BffBaseClub> clubs = new ObservableCollection<BffBaseClub>();

            if (clubServiceResponse != null)
            {
                clubs = new ObservableCollection<BffBaseClub>(clubServiceResponse);
            }

            return (clubs);
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<BffExtendedClub> GetClubInfo(string galdalinClubId)
        {
            // Passes null for includeOccupancy, leaving that choice to the service.
            return await GetClubInfo(galdalinClubId, null);
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<BffExtendedClub> GetClubInfo(string galdalinClubId, bool? includeOccupancy)
        {
            // Stays null when a GALDALINException is logged, so callers must handle a null club.
            BffExtendedClub clubServiceResponse = null;

            try
            {
                clubServiceResponse = (await AuthenticatedMobileService.GetClubByIdAsync(includeOccupancy, galdalinClubId)).Result;

            }
            catch (GALDALINException ex)
            {
                Logger.Current.Error(ex);
            }

            return (clubServiceResponse);
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<BffSingleOffer>> GetOffer(string galdalinOfferId)
        {
            GALDALINServicesResponse<BffSingleOffer> offerRes = null;

            try
            {
                // On success the error flag is false and the message is empty. Any exception
                // instead yields flag true, null data and that exception's message, so this method
                // does not throw.
                offerRes = new GALDALINServicesResponse<BffSingleOffer>(false, (await AuthenticatedMobileService.GetOfferByIDAsync(galdalinOfferId)).Result, string.Empty);
            }
            catch (Exception e)
            {
                // All three branches build the same error response and log. Only the cast used to
                // read Message differs.
                if (e is HttpRequestException)
                {
                    HttpRequestException he = (HttpRequestException)e;
                    offerRes = new GALDALINServicesResponse<BffSingleOffer>(true, null, he.Message);
                    Logger.Current.Error(he);
                }
                else if (e is GALDALINException)
                {
                    GALDALINException pe = (GALDALINException)e;
                    offerRes = new GALDALINServicesResponse<BffSingleOffer>(true, null, pe.Message);
                    Logger.Current.Error(e);
                }
                else
                {
                    offerRes = new GALDALINServicesResponse<BffSingleOffer>(true, null, e.Message);
                    Logger.Current.Error(e);
                }
            }

            return offerRes;
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId)
        {
            GALDALINServicesResponse<BffClubCapacityHistoryResponse> clubCapacity = null;

            try
            {
                // Follows the same success, error-flag and message pattern as GetOffer, so no
                // exception escapes.
                clubCapacity = new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(false, (await AuthenticatedMobileService.GetClubCapacityHistoryAsync(galdalinClubId)).Result, string.Empty);
            }
            catch (Exception e)
            {
                if (e is HttpRequestException)
                {
                    HttpRequestException he = (HttpRequestException)e;
                    clubCapacity = new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(true, null, he.Message);
                    Logger.Current.Error(he);
                }
                else if (e is GALDALINException)
                {
                    GALDALINException pe = (GALDALINException)e;
                    clubCapacity = new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(true, null, pe.Message);
                    Logger.Current.Error(e);
                }
                else
                {
                    clubCapacity = new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(true, null, e.Message);
                    Logger.Current.Error(e);
                }
            }

            return clubCapacity;
        }
        /// <summary>
        /// Read from app configuration on each access, not cached.
        /// </summary>
        protected string StreamingDescription => AppConfiguration.Current.Get(settings => settings.Settings.GALDALINPreferredVideoDescription);
        protected string ThumbnailDescription => AppConfiguration.Current.Get(settings => settings.Settings.GALDALINThumbnailImageDescription);

        protected IProfileCachingService ProfileCachingService { get; set; }
        /// <summary>
        /// Used by every request method in this class, so it must be set before any of them is
        /// called.
        /// </summary>
        protected IMobileService AuthenticatedMobileService { get; set; }
        protected IMobileService CdeHostedMobileService { get; set; }
        protected IMobileService UnauthenticatedMobileService { get; set; }

        /// <summary>
        /// Builds the mobile services (and what they share) for the current sign-in.
        /// </summary>
        public abstract void InitializeServices();

        /// <summary>
        /// Where InitializeServices already sets the unauthenticated service, nothing more is needed.
        /// </summary>
        protected virtual Task InitializeUnauthenticatedService(bool overwriteExisting = false, bool withAuth = true) => Task.CompletedTask;
        /// <summary>
        /// A fixed language tag, not taken from the device locale.
        /// </summary>
        protected string AcceptLanugage => "en-US";

        protected string PlatformName => DeviceInfo.Platform.ToString();

        /// <summary>
        /// The host's trailing slashes are trimmed so the joined path has exactly one slash. If
        /// BaseUrlHost is null, the result is only "/view/dashboardcalltoaction".
        /// </summary>
        public string DashboardCtaUrl => new StringBuilder().Append(BaseUrlHost?.TrimEnd('/') ?? "").Append("/view/dashboardcalltoaction").ToString();

        protected string AppVersion => AppInfo.VersionString;

        protected string AppBuild => AppInfo.BuildString;

        protected string OSVersion => DeviceInfo.VersionString;

        /// <summary>
        /// Looked up through Dependencies on every access, so a change in the host service shows up
        /// on the next read.
        /// </summary>
        protected string BaseUrlHost => Dependencies.Get<IHostService>().GetBaseUlrHost();

        protected string CdeHostUrl => Dependencies.Get<IHostService>().GetCdeHostUlr();

        public void InitializeCachingServices(BffUserDetails userDetails)
        {
            // The live user id takes precedence. When it is null or whitespace, the id saved at an
            // earlier sign-in is read back from the secure store, blocking on Result.
            string dbUserId = userDetails.User.GaldalinUserId;
            if (string.IsNullOrWhiteSpace(dbUserId))
            {
                dbUserId = Dependencies.SecureStore.GetValueAsync<string>(SecureStoreKeyEnum.PFXID, Environment.Auth0Domain)?.Result;
            }
            else
            {
                // Keeps the id for later sign-ins whose details lack it. The write is started but
                // not awaited.
                Dependencies.SecureStore.SetValueAsync(SecureStoreKeyEnum.PFXID, dbUserId, Environment.Auth0Domain).ConfigureAwait(false);
            }

            // The same id always yields the same key, so a user's cache can be reopened across
            // sessions.
            string encryptionKey = CreateEncryptionKey(dbUserId);
            // Runs before the profile below is saved, so the caching service already has the id
            // and key.
            ProfileCachingService.Initialize(dbUserId, encryptionKey);

            // If the user has fitness info, store it in the cache
            if (userDetails.FitnessProfile != null)
            {
                this.ProfileCachingService.SaveMemberProfile(userDetails.FitnessProfile.Convert());
            }

            // The shared cache receives the same key as the profile cache, and it is set last.
            Dependencies.Caching.SetEncryptionKey(encryptionKey);
        }

        /// <summary>
        /// Derives the cache key from the user id and the environment salt. SHA-256 hashes salt
        /// followed by id, and SHA-384 hashes id followed by salt. Each digest's bytes are then
        /// decoded as UTF-8 text and the two strings are concatenated.
        /// </summary>
        private string CreateEncryptionKey(string userId)
        {
            using (SHA384 sha384 = SHA384.Create())
            using (SHA256 sha256 = SHA256.Create())
            {
                string key1 = Encoding.UTF8.GetString(sha256.ComputeHash(Encoding.UTF8.GetBytes(Environment.RealmEncryptionSalt + userId)));
                string key2 = Encoding.UTF8.GetString(sha384.ComputeHash(Encoding.UTF8.GetBytes(userId + "" + Environment.RealmEncryptionSalt)));
                return key1 + key2;
            }
        }

        public void ClearEventSubscriptions()
        {
            // Setting the event fields to null drops every subscribed handler at once.
            this.ActivityDataChanged = null;
            this.ProfileDataChanged = null;
        }

        public async Task<bool> PostSupportRequest(SupportRequest supportRequest)
        {
            return await SubmitSupportRequest(supportRequest);
        }
    #region Referrals
        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<ReferralResponse>> GetReferralsForUser(Action<CachingResponse<ReferralResponse>> referralFetchCompleted = null, bool? autoReset = null)
        {
            // The arguments are passed in the reverse order of this method's parameters: autoReset
            // first, then the callback.
            return await GetReferralsForUserWithCache(autoReset, referralFetchCompleted);
        }

        public async Task CreateReferralsResponse()
        {
            try
            {
                await AuthenticatedMobileService.CreateReferralsForUserAsync();
            }
            catch (LORVINOR.Models.DTO.GALDALIN.GALDALINException ex)
            {
                // Only GALDALINException is logged here; other exceptions pass through unlogged.
                LORVINOR.Utilities.Logger.Current.Error(ex);
                // If we make it here, an unknown error has occurred.
                throw ex;
            }
        }
        #endregion

        #region Loyalty


        #endregion

        public string DigitalMemberPrefix => "GALDALIN.Membership.DigitalMember";

        /// <summary>
        /// Maps a create-account failure to a result code. For example, 409 gives NotUniqueEmail
        /// and 500 gives ServerError. A 400 carrying a typed ErrorResponse whose messages contain
        /// "PasswordDictionaryError" gives PasswordTooCommon.
        /// </summary>
        private CreateAccountResponse ParseCreateAccountException(Exception e)
        {
            if (e is GALDALINException ex)
            {
                if (ex.StatusCode == 409)
                    return new CreateAccountResponse() { Result = CreateAccountResult.NotUniqueEmail };
                else if (ex.StatusCode == 500)
                    return new CreateAccountResponse() { Result = CreateAccountResult.ServerError };
                else if (e is GALDALINException<LORVINOR.Models.DTO.GALDALIN.ErrorResponse> ex2 && ex2.StatusCode == 400)
                {
                    if (ex2.Result.Errors.Any(error => error.Message.Contains("PasswordDictionaryError")))
                        return new CreateAccountResponse() { Result = CreateAccountResult.PasswordTooCommon };
                    else if (ex2.Result.Errors.Any(error => error.Message.Contains("PasswordNoUserInfoError")))
                        return new CreateAccountResponse() { Result = CreateAccountResult.PasswordContainsUserInformation };
                }
                else
                    return new CreateAccountResponse() { Result = CreateAccountResult.UnknownError, Message = ex.Message };

            }

            // Reached for any non-GALDALIN exception and for unmatched typed 400 errors.
            return new CreateAccountResponse() { Result = CreateAccountResult.UnknownError };
        }
    }
}
