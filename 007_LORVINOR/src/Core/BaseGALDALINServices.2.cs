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
using LORVINOR.Models.DTO.GALDALIN.LogService;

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
                // A null search query is sent as an empty string.
                clubServiceResponse = await AuthenticatedMobileService.GetClubsForUserAsync(lat, lon, $"{(string.IsNullOrEmpty(searchQuery) ? "" : searchQuery)}");
            }
            catch (GALDALINException ex)
            {
                Logger.Current.Error(ex);
            }

            ObservableCollection<BffBaseClub> clubs = new ObservableCollection<BffBaseClub>();

            // A null service response also gives an empty collection, so callers never receive
            // null from this method.
            if (clubServiceResponse != null)
            {
                clubs = new ObservableCollection<BffBaseClub>(clubServiceResponse);
            }

            return (clubs);
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<BffExtendedClub> GetClubInfo(string galdalinClubId)
        {
            return await GetClubInfo(galdalinClubId, null);
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<BffExtendedClub> GetClubInfo(string galdalinClubId, bool? includeOccupancy)
        {
            BffExtendedClub clubServiceResponse = null;

            try
            {
                // The second argument is always true here, and includeOccupancy is passed through
                // unchanged, including null.
                clubServiceResponse = await AuthenticatedMobileService.GetClubInfoForUserAsync(galdalinClubId, true, null, includeOccupancy);

            }
            catch (GALDALINException ex)
            {
                Logger.Current.Error(ex);
            }

            return (clubServiceResponse);
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<BffExtendedClub> GetHomeClub(bool? includeOccupancy)
        {
            try
            {
                return (await AuthenticatedMobileService.GetHomeClubAsync(null, includeOccupancy));
            }
            catch (GALDALINException ex)
            {
                Logger.Current.Error(ex);
                // The home club call failed, so this falls back to the home club id kept in
                // settings. The club is then fetched through the club info call, which logs and
                // returns null on failure instead of throwing.
                if (!string.IsNullOrEmpty(Settings.User?.HomeClubId?.Value))
                {
                    // A GALDALINException thrown again here is not caught by this handler.
                    return (await GetClubInfo(Settings.User?.HomeClubId?.Value, includeOccupancy));
                }
                return null;
            }
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<BffSingleOffer>> GetOffer(string galdalinOfferId)
        {
            GALDALINServicesResponse<BffSingleOffer> offerRes = null;

            try
            {
                offerRes = new GALDALINServicesResponse<BffSingleOffer>(false, await AuthenticatedMobileService.GetOfferForUserAsync(galdalinOfferId), string.Empty);
            }
            catch (Exception e)
            {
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
            }

            return offerRes;
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsync(string galdalinClubId)
        {
            GALDALINServicesResponse<BffClubCapacityHistoryResponse> clubCapacity = null;

            try
            {
                clubCapacity = new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(false, await AuthenticatedMobileService.GetClubCapacityHistoryForUserAsync(galdalinClubId), string.Empty);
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
            }

            return clubCapacity;
        }
        protected string StreamingDescription => AppConfiguration.Current.Get(settings => settings.Settings.GALDALINPreferredVideoDescription);
        protected string ThumbnailDescription => AppConfiguration.Current.Get(settings => settings.Settings.GALDALINThumbnailImageDescription);

        protected IProfileCachingService ProfileCachingService { get; set; }
        protected IMobileService AuthenticatedMobileService { get; set; }
        protected IMobileService CdeHostedMobileService { get; set; }
        protected IMobileService UnauthenticatedMobileService { get; set; }
        protected string AcceptLanugage => "en-US";

        protected string PlatformName => DeviceInfo.Platform.ToString();

        /// <summary>
        /// A missing host gives only the relative path. A trailing slash on the host is trimmed, so
        /// that there is exactly one slash before the view path.
        /// </summary>
        public string DashboardCtaUrl => new StringBuilder().Append(BaseUrlHost?.TrimEnd('/') ?? "").Append("/view/dashboardcalltoaction").ToString();

        protected string AppVersion => AppInfo.VersionString;

        protected string AppBuild => AppInfo.BuildString;

        protected string OSVersion => DeviceInfo.VersionString;

        protected string BaseUrlHost => Dependencies.Get<IHostService>().GetBaseUlrHost();

        protected string CdeHostUrl => Dependencies.Get<IHostService>().GetCdeHostUlr();

        public void InitializeCachingServices(BffUserDetails userDetails)
        {
            string dbUserId = userDetails.User.GaldalinUserId;
            // If the details carry no user id, the id kept in the secure store from an earlier
            // sign-in is used. The call blocks on its Result, and the id can still be null if
            // nothing was ever stored.
            if (string.IsNullOrWhiteSpace(dbUserId))
            {
                dbUserId = Dependencies.SecureStore.GetValueAsync<string>(SecureStoreKeyEnum.PFXID, Environment.Auth0Domain)?.Result;
            }
            else
            {
                // The store write is neither awaited nor observed. The key is derived from the
                // in-memory id whether or not the write finishes.
                Dependencies.SecureStore.SetValueAsync(SecureStoreKeyEnum.PFXID, dbUserId, Environment.Auth0Domain).ConfigureAwait(false);
            }

            // The same user id and salt always give the same key. This lets the cache opened at
            // the next sign-in read what was written before, and gives each user a separate key.
            string encryptionKey = CreateEncryptionKey(dbUserId);
            // The profile cache is initialized before the fitness profile is saved into it. The
            // shared cache receives its key only at the end of the method.
            ProfileCachingService.Initialize(dbUserId, encryptionKey);

            // If the user has fitness info, store it in the cache
            if (userDetails.FitnessProfile != null)
            {
                this.ProfileCachingService.SaveMemberProfile(userDetails.FitnessProfile.Convert());
            }

            Dependencies.Caching.SetEncryptionKey(encryptionKey);
        }

        private string CreateEncryptionKey(string userId)
        {
            using (SHA384 hashService1 = SHA384.Create())
            using (SHA256 hashService2 = SHA256.Create())
            {
                // Both hashes are turned into text with UTF-8 decoding, so any byte sequence that
                // is not valid UTF-8 becomes a replacement character. Changing this encoding step
                // changes every derived key, and caches written under the old key can no longer be
                // opened.
                string key1 = Encoding.UTF8.GetString(hashService2.ComputeHash(Encoding.UTF8.GetBytes(Environment.RealmEncryptionSalt + userId)));
                string key2 = Encoding.UTF8.GetString(hashService1.ComputeHash(Encoding.UTF8.GetBytes(userId + "" + Environment.RealmEncryptionSalt)));
                return key1 + key2;
            }
        }

        public void ClearEventSubscriptions()
        {
            // Clearing the event fields drops every handler at once, not just the handlers added
            // by one caller.
            this.ActivityDataChanged = null;
            this.ProfileDataChanged = null;
        }

        public async Task<bool> PostSupportRequest(SupportRequest supportRequest)
        {
            UserLog userLog = new UserLog()
            {
                UserId = Settings.User != null ? Settings.User.GaldalinID.Value : "",
                Email = supportRequest.HelpQuestion,
                CreatedDate = System.DateTime.Now,
                Platform = Device.RuntimePlatform,
                DeviceUID = Settings.DeviceUID.Value,
                ApplicationVersion = $"{AppInfo.VersionString} - {AppInfo.BuildString}",
                AppCenterVersion = $"{AppInfo.VersionString} - {AppInfo.BuildString}",
                Product = (Device.RuntimePlatform == Device.iOS) ? "iOS Mobile" : "Android Mobile",
                Message = string.Empty,
                Exception = string.Empty,
                MachineName = string.Empty,
                ServerName = string.Empty,
                ThreadId = 1,
                Source = string.Empty,
                StackTrace = string.Empty,
                LevelType = "Error",
                MemberCardNo = Settings.User.MemberNumber.Value,
                InAppLoggingId = Settings.DeviceUID.Value,
                Plan = Settings.User.Plan.Name,
                ICEnabled = true,
                JavaScriptEnabled = true,
                Interruption = LogType.FormatEnum("Physical Damage To Device"),
                Contact = "",
                AccountName = "",
                Asset = string.Empty,
                AccountNumber = "",
                Application = "MemberServices",
                Centre = "",
                User = Settings.User != null ? Settings.User.GaldalinID.Value : "",
                Connection = "",
                ConnectionType = "",
                CorrelationId = Guid.NewGuid().ToString(),
                Country = "USA",
            };

            // The request is posted under the host's externallogs path, and the bool result of
            // that post is returned directly.
            return await Dependencies.Rest.PostAsync<bool>($"{BaseUrlHost}/api/externallogs", userLog);
        }
    #region Referrals
        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<ReferralResponse>> GetReferralsForUser(Action<CachingResponse<ReferralResponse>> referralFetchCompleted = null, bool? autoReset = null)
        {
            GALDALINServicesResponse<ReferralResponse> serviceResponse = null;
            // The cache is read under the Referrals key, and the same creation call is passed in
            // as its start-up step. Without an explicit value, autoReset defaults to true.
            try
            {
                // Use the cache service to handle caching
                return (await Cache.GetCachedObjectResponse(
                        // Func for getting the referrals
                        async () =>
                        {
                            // Call the back-end web service asking for the referral information
                            var mobileServiceResponse = await AuthenticatedMobileService.GetReferralsForUserAsync();
                            // Convert the response to the object our app uses
                            return (mobileServiceResponse.Convert());
                        },
                        // The Func to create the referral to start the process
                        CreateReferralsResponse,
                        // The callback to invoke when the referrals are retrieved
                        referralFetchCompleted,
                        // The objects unique id
                        CachingKeys.Referrals.ToString(),
                        // The length of time to cache the response
                        TimeSpan.FromMinutes(Configuration.Get(c => c.Settings.ReferralsRefreshInMinutes)),
                        // If automatically reset the cache
                        autoReset ?? true
                    ));
            }
            catch (GALDALINException ex)
            {
                // If the creation call also fails, its GALDALINException propagates out of this
                // handler. Otherwise the method returns null, because serviceResponse is never
                // assigned.
                Logger.Current.Error(ex);
                // The process to query for referrals is not done. We need to create the referral request
                await CreateReferralsResponse();
            }

            return serviceResponse;
        }

        public async Task CreateReferralsResponse()
        {
            try
            {
                await AuthenticatedMobileService.CreateReferralsForUserAsync();
            }
            catch (LORVINOR.Models.DTO.GALDALIN.GALDALINException ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                // If we make it here, an unknown error has occurred.
                throw ex;
            }
        }
        #endregion

        #region Loyalty

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<LoyaltyDashboardResponse>> GetLoyaltyDashboard()
        {
            // Only GALDALINException is logged here before being rethrown. Other exceptions from the
            // cache or the service pass through without being logged.
            try
            {
                return (await this.Cache.GetCachedObjectResponse(
                        // Func for getting the loyalty dashboard
                        async () =>
                        {
                            // Call the back-end web service asking for the loyalty dashboard
                            var mobileServiceResponse = await AuthenticatedMobileService.GetLoyaltyDashboardAsync();
                            // Convert the response to the object our app uses
                            return(mobileServiceResponse.Convert());
                        },
                        // No Func to start a creation process
                        null,
                        // No callback to invoke when the dashboard is retrieved
                        null,
                        // The objects unique id
                        CachingKeys.LoyaltyDashboard.ToString(),
                        // The length of time to cache the response
                        TimeSpan.FromMinutes(Configuration.Get(c => c.Settings.LoyaltyDashboardRefreshInMinutes)),
                        // If automatically reset the cache
                        true
                    ));

            }
            catch (GALDALINException ex)
            {
                Logger.Current.Error(ex);
                // If we make it here, an unknown error has occurred.
                throw ex;
            }
        }

        #endregion

        public string DigitalMemberPrefix => "GALDALIN.Membership.DigitalMember";

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<AccountLookupResponse> AccountLookup(string email)
        {
            return (await AuthenticatedMobileService.GetAccountStatusAsync(email));
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<UserMigrationStatus> MigrateUser(string email, bool alwaysTry = false)
        {
            // alwaysTry is not used. The cast requires the unauthenticated service to be the
            // concrete MobileService type, or it throws InvalidCastException.
            return (await ((MobileService)UnauthenticatedMobileService).GetUserMigrationStatusAsync(email));
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<CreateAccountResponse> SetPassword(string email, string password)
        {
            CreateAccountResponse response = null;
            try
            {
                var result = await ((MobileService)UnauthenticatedMobileService).SetUserPasswordAsync(new SetPasswordRequestModel()
                {
                    Password = password,
                    UserName = email
                });

                // A false result produces no response object, so the method returns null rather
                // than an error result.
                if (result)
                {
                    response = new CreateAccountResponse() { Result = CreateAccountResult.Success };
                }
            }
            catch (Exception e)
            {
                response = ParseCreateAccountException(e);
            }

            return response;
        }        

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<CreateAccountResponse> CreateAccount(string firstName, string lastName, string email, string password)
        {
            CreateAccountResponse response = null;
            try
            {
                var result = await ((MobileService)UnauthenticatedMobileService).CreateUserAccountAsync(new CreateAccountRequestModel()
                {
                    Password = password,
                    UserName = email,
                    FirstName = firstName,
                    LastName = lastName,
                    EmailAddress = email
                });

                // The result of the create call is not inspected. Reaching this line without an
                // exception counts as success.
                return new CreateAccountResponse() { Result = CreateAccountResult.Success };
            }
            catch (Exception e)
            {
                response = ParseCreateAccountException(e);
            }

            return response;
        }

        private CreateAccountResponse ParseCreateAccountException(Exception e)
        {
            if (e is GALDALINException ex)
            {
                // The checks run in order: 409 means the account already exists, and 500 means a
                // server error. A 400 is mapped only when it carries a typed error body.
                if (ex.StatusCode == 409)
                    return new CreateAccountResponse() { Result = CreateAccountResult.AccountAlreadyExists };
                else if (ex.StatusCode == 500)
                    return new CreateAccountResponse() { Result = CreateAccountResult.ErrorOccurred };
                else if (e is GALDALINException<ErrorResponse> ex2 && ex2.StatusCode == 400)
                {
                    // A 400 whose errors match neither password marker falls through to the final
                    // UnknownError, which carries no message. Only the last else branch keeps the
                    // exception message.
                    if (ex2.Result.Errors.Any(error => error.Message.Contains("PasswordDictionaryError")))
                        return new CreateAccountResponse() { Result = CreateAccountResult.PasswordContainedInDictionary };
                    else if (ex2.Result.Errors.Any(error => error.Message.Contains("PasswordNoUserInfoError")))
                        return new CreateAccountResponse() { Result = CreateAccountResult.PasswordContainedUserInfo };
                }
                else
                    return new CreateAccountResponse() { Result = CreateAccountResult.UnknownError, Message = ex.Message };

            }

            return new CreateAccountResponse() { Result = CreateAccountResult.UnknownError };
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<MembershipLinkingResult> LinkMembership(string abcBarcode, string abcPostalCode)
        {
            return (await AuthenticatedMobileService.LinkAccessMemberAndCurrentGALDALINAccountAsync(new ActiveBarcodeCenter()
            {
                Barcode = abcBarcode,
                PostalCode = abcPostalCode
            })).Convert();
        }
    }
}
