/*
 * Creates accounts, migrates users and links memberships by sending requests to the GALDALIN
 * mobile service and turning each outcome into a result enum. Account creation, password setting
 * and migration use the unauthenticated service, which is initialized first on every call.
 * Migration keeps a cached list of emails that already got a final answer, so later calls for them
 * skip the network. Membership linking uses the authenticated service. When the link reply carries
 * neither a 201 nor a membership id, it polls the user's details through the user manager, waiting
 * one polling interval between attempts, until an active matching membership appears or the
 * attempts run out.
 */
using LORVINOR.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Maps.Geocoding.Address.Request;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using IdentityModel.Client;

using System.Net.Http;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using static LORVINOR.Models.DTO.GALDALIN.MobileService.MobileServiceDTOExtensions;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {
        #region Account Creation

        /// <summary>
        /// Succeeds only on a 201 status. A null response or any other status, such as a 200, gives
        /// UnknownError. Any exception is reported to analytics and then turned into a response by
        /// ParseCreateAccountException, so callers get a result object rather than an exception.
        /// </summary>
        public async Task<Models.CreateAccountResponse> CreateAccount(string firstName, string lastName, string email, string password, bool alwaysTry = false)
        {
            try
            {
                // Must run before UnauthenticatedMobileService is used, so that the service is
                // ready for the request.
                await InitializeUnauthenticatedService();
                var request = new BffAccountCreateRequest()
                {
                    AccountDetails = new BffCreateAccountDetails()
                    {
                        Email = email,
                        Password = password,
                        PersonalInformation = new BffCreateAccountPersonalInformation()
                        {
                            GivenName = firstName,
                            FamilyName = lastName
                        }
                    }
                };

                // LogGALDALINResponse is chained on the awaited result, so the response is logged
                // before its status is checked.
                GALDALINResponse<BffAccountCreatedResponse> response = (await UnauthenticatedMobileService.CreateAccountAsync(request))
                                                                             .LogGALDALINResponse();

                if ((response != null) && (response?.StatusCode == 201))
                {
                    return new Models.CreateAccountResponse { Result = CreateAccountResult.Success };
                }
                else
                {
                    return new Models.CreateAccountResponse { Result = CreateAccountResult.UnknownError };
                }
            }
            catch (Exception e)
            {
                Analytics.Current.TrackException(e);
                return ParseCreateAccountException(e);
            }
        }

        /// <summary>
        /// Sends the same account-create call as CreateAccount, but with a single space as both
        /// given and family name, so only the email and password carry data. The result mapping and
        /// exception handling are the same as in CreateAccount.
        /// </summary>
        public async Task<CreateAccountResponse> SetPassword(string email, string password, bool alwaysTry = false)
        {
            try
            {
                await InitializeUnauthenticatedService();
                var request = new BffAccountCreateRequest()
                {
                    AccountDetails = new BffCreateAccountDetails()
                    {
                        Email = email,
                        Password = password,
                        PersonalInformation = new BffCreateAccountPersonalInformation()
                        {
                            GivenName = " ",
                            FamilyName = " "
                        }
                    }
                };

                GALDALINResponse<BffAccountCreatedResponse> response = (await UnauthenticatedMobileService.CreateAccountAsync(request))
                                                                             .LogGALDALINResponse();

                if ((response != null) && (response?.StatusCode == 201))
                {
                    return new Models.CreateAccountResponse { Result = CreateAccountResult.Success };
                }
                else
                {
                    return new Models.CreateAccountResponse { Result = CreateAccountResult.UnknownError };
                }
            }
            catch (Exception e)
            {
                Analytics.Current.TrackException(e);
                return ParseCreateAccountException(e);
            }
        }

        /// <summary>
        /// Returns a migration status for one email. A blank or whitespace email gives Error
        /// without any network call.
        /// </summary>
        public async Task<UserMigrationStatus> MigrateUser(string email, bool alwaysTry = false)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return UserMigrationStatus.Error;
            }

            List<string> usernames = new List<string>();
            // The cache check runs only when both the configuration flag and alwaysTry are false.
            // Otherwise usernames starts empty, so on a final answer the list stored under the key
            // holds only this email.
            if (!AppConfiguration.Current.Get(x => x.Settings.AlwaysTryNetpulseMigration) && !alwaysTry)
            {
                usernames = Dependencies.Caching.GetFromCacheSynchronously<List<string>>(netpulseMigrationUsernamesKey)
                    ?? new List<string>();

                // List<string>.Contains compares ordinally, so a cached email matches only if it
                // has exactly the same casing.
                if (usernames.Contains(email))
                {
                    Logger.Current.Info($"Email: {email} has already migrated");
                    return UserMigrationStatus.UserAlreadyChecked;
                }
            }

            AccountMigrationRequest request = new AccountMigrationRequest
            {
                Email = email
            };

            // Kept so the default branch can report it. It stays null when the failure is not a
            // GALDALINException.
            GALDALINException exception = null;
            int statusCode;

            try
            {
                await InitializeUnauthenticatedService();
                GALDALINResponse<AccountMigrationResponse> response = (await UnauthenticatedMobileService?.MigrateAccountAsync(request))
                    .LogGALDALINResponse();

                statusCode = response.StatusCode;
            }
            catch (GALDALINException e)
            {
                exception = e;
                Logger.Current.Error(e);
                // Error statuses from the server arrive as a GALDALINException. Its StatusCode
                // feeds the same switch as a successful reply, so for example a 404 exception
                // still ends as UserNotFound.
                statusCode = exception.StatusCode;
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
                Analytics.Current.TrackException(e);
                // -1 never matches a cached case, so any non-GALDALIN failure ends in the default
                // branch as Error.
                statusCode = -1;
            }

            // 200/201, 409 and 404 are all final answers from the server, so the email is cached
            // to avoid asking again. Any other code, including -1 for non-GALDALIN errors, is left
            // uncached so the next call retries.
            switch (statusCode)
            {
                case 200:
                case 201:
                    //Success
                    usernames.Add(email);
                    // The lifetime comes from configuration in days. For example, a setting of 30
                    // gives TimeSpan.FromDays(30).
                    Dependencies.Caching.Set(netpulseMigrationUsernamesKey, usernames, TimeSpan.FromDays(
                        AppConfiguration.Current.Get(x => x.Settings.NetpulseMigrationCachingLifespanInDays)));
                    return UserMigrationStatus.MigrationSuccessfullyInitiated;
                case 409:
                    //Username has already been migrated
                    usernames.Add(email);
                    Dependencies.Caching.Set(netpulseMigrationUsernamesKey, usernames, TimeSpan.FromDays(
                        AppConfiguration.Current.Get(x => x.Settings.NetpulseMigrationCachingLifespanInDays)));
                    return UserMigrationStatus.UserPreviouslyMigrated;
                case 404:
                    //Username is not in database
                    usernames.Add(email);
                    Dependencies.Caching.Set(netpulseMigrationUsernamesKey, usernames, TimeSpan.FromDays(
                        AppConfiguration.Current.Get(x => x.Settings.NetpulseMigrationCachingLifespanInDays)));
                    return UserMigrationStatus.UserNotFound;
                default:
                    //Unknown failure
                    Analytics.Current.TrackException(exception);
                    Logger.Current.Warn("Forcing Logs from migration");
                    // Records the logger history through Track with triggeredManually set to
                    // false, so that unknown migration failures come with logs.
                    LoggerHistoryWrapperException.Track(triggeredManually: false, string.Empty);
                    return UserMigrationStatus.Error;
            }
        }
        #endregion

        #region Membership Linking
        /// <summary>
        /// Maps the link outcome to a MembershipLinkingResult. 404, 409 and 500 from the server
        /// arrive as GALDALINException and become NotFound, MembershipInUse and ServerError. A null
        /// response becomes Failure.
        /// </summary>
        public async Task<MembershipLinkingResult> LinkMembership(string abcBarcode, string abcPostalCode)
        {
            // Builds the link request from the barcode and postal code only. This overload takes
            // no birth year.
            var linkMembershipRequest = new BffLinkMembershipRequest
            {
                Membership = new MembershipToLink
                {
                    AbcBarcode = abcBarcode,
                    AbcPostalCode = abcPostalCode
                }
            };

            try
            {
                // Calls the authenticated service directly. Nothing in this method initializes it,
                // unlike the unauthenticated calls above.
                var response = await AuthenticatedMobileService.LinkMembershipAsync(linkMembershipRequest);

                // The response's Result is treated as the linked membership id. Null-conditional
                // access keeps this line from throwing when the response is null.
                var membershipId = response?.Result;

                if (response != null)
                {
                    // A 201 counts as success at once, whatever Result holds.
                    if (response.StatusCode == 201)
                    {
                        return MembershipLinkingResult.Success;
                    }
                    else if (membershipId is object)
                    {
                        //would get there is return is 409 but membership details are returned
                        return MembershipLinkingResult.Success;
                    }
                    else
                    {
                        BffMembership membershipDetails = null;

                        // Polls at most seven times, with retry going from 0 to 6, and waits one
                        // polling interval after each miss. The loop condition also stops it as
                        // soon as a matching membership is found.
                        for (var retry = 0; membershipDetails == null && retry <= 6; retry++)
                        {
                            var user = await Dependencies.UserManager?.RefreshUserDetails();
                            // membershipId is null on this branch, so the match depends on how
                            // GaldalinMembershipId.Equals treats a null argument.
                            membershipDetails = user.Memberships.FirstOrDefault(m => m.GaldalinMembershipId.Equals(membershipId));
                            if (membershipDetails != null)
                            {
                                // An active match breaks out of the loop to the success check
                                // below. An inactive match returns MembershipInactive right away,
                                // without more polling.
                                if (membershipDetails.IsActive.Value)
                                {
                                    break;
                                }

                                return MembershipLinkingResult.MembershipInactive;
                            }

                            await Dependencies.UserManager.WaitOnePollingInterval();
                        }

                        //if membership details match exist and it is active
                        if (membershipDetails != null && membershipDetails.IsActive.Value)
                        {
                            return MembershipLinkingResult.Success;
                        }

                        // Reached after seven refreshes without a matching membership.
                        return MembershipLinkingResult.Timeout;
                    }
                }

                // Only a null response reaches this line from the try block.
                return MembershipLinkingResult.UnknownFailure;
            }
            catch (Exception e)
            {
                // Cases are tried in order. Any other exception, including a GALDALINException
                // with another status code, becomes UnknownFailure.
                switch (e)
                {
                    case GALDALINException ex when ex.StatusCode == (int)HttpStatusCode.NotFound:
                        return MembershipLinkingResult.MembershipNotFound;
                    case GALDALINException ex when ex.StatusCode == (int)HttpStatusCode.Conflict:
                        return MembershipLinkingResult.MembershipAlreadyLinked;
                    case GALDALINException ex when ex.StatusCode == (int)HttpStatusCode.InternalServerError:
                        return MembershipLinkingResult.ServerError;
                    default:
                        return MembershipLinkingResult.UnknownFailure;
                }
            }
        }

        /// <summary>
        /// Adds the birth year to the request and wraps the result in GALDALINServicesResponse, so
        /// that a birth-year validation error can be returned along with the result.
        /// </summary>
        public async Task<GALDALINServicesResponse<MembershipLinkingResult>> LinkMembership(string abcBarcode, string abcPostalCode, string abcBirthYear)
        {
            var linkMembershipRequest = new BffLinkMembershipRequest
            {
                Membership = new MembershipToLink
                {
                    AbcBarcode = abcBarcode,
                    AbcPostalCode = abcPostalCode,
                    AbcBirthYear = abcBirthYear
                }
            };

            try
            {
                var response = await AuthenticatedMobileService.LinkMembershipAsync(linkMembershipRequest);

                var membershipId = response?.Result;

                if (response != null)
                {
                    if (response.StatusCode == 201)
                    {
                        return new GALDALINServicesResponse<MembershipLinkingResult>() { Result = MembershipLinkingResult.Success };
                    }
                    else if (membershipId is object)
                    {
                        //would get there is return is 409 but membership details are returned
                        return new GALDALINServicesResponse<MembershipLinkingResult>() { Result = MembershipLinkingResult.Success };
                    }
                    else
                    {
                        BffMembership membershipDetails = null;

                        // Unlike the two-argument overload, this loop keeps polling when the match
                        // is inactive. It stops only on an active match or after seven attempts.
                        // Either an inactive match or no match then falls through to
                        // UnknownFailure, not Timeout or MembershipInactive.
                        for (var retry = 0; retry <= 6; retry++)
                        {
                            var user = await Dependencies.UserManager?.RefreshUserDetails();
                            membershipDetails = user.Memberships.FirstOrDefault(m => m.GaldalinMembershipId.Equals(membershipId));
                            // Comparing with true treats a null IsActive, or no match at all, as
                            // not active.
                            if (membershipDetails?.IsActive == true)
                            {
                                break;
                            }
                            else
                            {
                                await Dependencies.UserManager.WaitOnePollingInterval();
                            }
                        }

                        //if membership details match exist and it is active
                        if (membershipDetails?.IsActive == true)
                        {
                            return new GALDALINServicesResponse<MembershipLinkingResult>() { Result = MembershipLinkingResult.Success };
                        }
                    }
                }

                // Reached when the response is null or when polling ended without an active
                // membership.
                return new GALDALINServicesResponse<MembershipLinkingResult>() { Result = MembershipLinkingResult.UnknownFailure };
            }
            catch (Exception e)
            {
                switch (e)
                {
                    case GALDALINException ex when ex.StatusCode == (int)HttpStatusCode.NotFound:
                        return new GALDALINServicesResponse<MembershipLinkingResult>() { Result = MembershipLinkingResult.MembershipNotFound };
                    case GALDALINException ex when ex.StatusCode == (int)HttpStatusCode.Conflict:
                        return new GALDALINServicesResponse<MembershipLinkingResult>() { Result = MembershipLinkingResult.MembershipAlreadyLinked };
                    case GALDALINException ex when ex.StatusCode == (int)HttpStatusCode.InternalServerError:
                        return new GALDALINServicesResponse<MembershipLinkingResult>() { Result = MembershipLinkingResult.ServerError };
                    // A 400 is mapped only when the exception reports a birth-year error. Other
                    // 400s go to the default case. The result stays UnknownFailure, and the
                    // attached validation marks the birth year as the field in error.
                    case GALDALINException ex when ex.StatusCode == (int)HttpStatusCode.BadRequest && ex.IsAbcBirthYearError:
                        return new GALDALINServicesResponse<MembershipLinkingResult>()
                        {
                            Result = MembershipLinkingResult.UnknownFailure,
                            Validation = new ValidationResponse
                            {
                                ValidationError = ValidationError.ErrorAbcBirthYear,
                            }
                        };
                    default:
                        return new GALDALINServicesResponse<MembershipLinkingResult>() { Result = MembershipLinkingResult.UnknownFailure };
                }
            }
        }
        #endregion
    }
}
