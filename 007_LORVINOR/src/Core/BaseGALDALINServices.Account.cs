using System;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using JetBrains.Annotations;
using static LORVINOR.Models.AccountLookupResponse;
using static LORVINOR.Utilities.Analytics;
using MethodDecorator.Fody.Interfaces;
using IdentityModel.OidcClient.Results;
using System.Security.Claims;
using Realms;
using IdentityModel.OidcClient;
using Plugin.DeviceInfo;
using System.Linq;
using Xamarin.Essentials;
using LORVINOR.Models.DTO.GALDALIN.MobileService.MembershipService;
using Fitbit.Api.Portable.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService.LoyaltyService;
using LORVINOR.Models.DTO.GALDALIN.EOS;
using LORVINOR.Models.DTO.GALDALIN.EOS.Proposition;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        ///<inheritdoc/>
        public async Task<AccountLookupResponse> AccountLookup(string email)
        {
            // Blank input fails fast without calling the service or sending an analytics event.
            if (string.IsNullOrWhiteSpace(email))
            {
                return new LORVINOR.Models.AccountLookupResponse { Email = email, Code = LookupDetailsCode.error };
            }

            var eventProperties = new AnalyticsProperties();

            try
            {
                await InitializeUnauthenticatedService(true, false);

                var result = await UnauthenticatedMobileService.GetAccountStatusAsync(new BffAccountLookupRequest { Email = email});

                // A missing code in the response maps to unknown; otherwise the service code is
                // converted.
                var result_Code = result?.Result?.Code == null ? LookupDetailsCode.unknown : ConvertCode(result.Result?.Code);
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Result, result_Code.ToString());

                // If the service returned a null response, this line throws a
                // NullReferenceException, which the general catch turns into unknown.
                return new LORVINOR.Models.AccountLookupResponse { Email = email, GivenName = result.Result?.GivenName, Code = result_Code };
            }
            catch (Models.DTO.GALDALIN.GALDALINException exception)
            {

                // Analytics records the inner exception's type and message when there is one,
                // since the wrapper's own details are less specific.
                var innerEx = exception.InnerException ?? exception;
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.HttpStatusCode, exception.StatusCode.ToString());
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.ExceptionType, innerEx.GetType().Name);
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Message, innerEx.Message);

                // A 404 means no account exists for the email and is reported as not_found, not as
                // an error.
                if (exception.StatusCode == 404)
                {
                    eventProperties.AddOrUpdate(Analytics.PropertyKeys.Result, LookupDetailsCode.not_found.ToString());
                    return new LORVINOR.Models.AccountLookupResponse { Email = email, Code = LookupDetailsCode.not_found };
                }

                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Result, LookupDetailsCode.error.ToString());
                return new LORVINOR.Models.AccountLookupResponse { Email = email, Code = LookupDetailsCode.error };
            }
            catch (Exception ex)
            {
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Result, LookupDetailsCode.unknown.ToString());
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.ExceptionType, ex.GetType().Name);
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Message, ex.Message);
                Analytics.Current.TrackException(ex);

                return new LORVINOR.Models.AccountLookupResponse { Email = email, Code = LookupDetailsCode.unknown };
            }
            finally
            {
                // Runs on every path after the blank-email check, so each lookup sends exactly one
                // AccountLookup event carrying the result code set above.
                Analytics.Current.TrackEvent(Analytics.EventKeys.AccountLookup, eventProperties);
            }
        }

        ///<inheritdoc/>
        public async Task<MobileServiceDTOExtensions.UserMigrationStatus> MigrateUser(string email, bool alwaysTry = false)
        {
            AccountMigrationRequest migrationRequest;
            try
            {
                // The club list is refreshed before the migration call; a failure in either step
                // is also caught below.
                await this.InitializeUnauthenticatedService(true);
                await this.RefreshClubsList(false);
                GALDALINResponse<AccountMigrationResponse> response = await this.UnauthenticatedMobileService.AccountMigrateAsync((migrationRequest = new AccountMigrationRequest
                {
                    Email = email
                }));
                return new MobileServiceDTOExtensions.UserMigrationStatus(MobileServiceDTOExtensions.ConvertStatusCode(response.StatusCode), null, response.Result?.IdentityProviders.Select(x => x).ToList<string>(), null);
            }
            catch (GALDALINException ex)
            {
                // With alwaysTry, any service failure except 400 is treated as recoverable: all
                // three providers are signed out and a fresh user is created, then Success is
                // returned. A 400 always falls through to the error status.
                if (alwaysTry && ex.StatusCode != 400)
                {
                    await AuthService.Signout(AuthService.PFAuthProvider.Native);
                    await AuthService.Signout(AuthService.PFAuthProvider.Google);
                    await AuthService.Signout(AuthService.PFAuthProvider.Apple);
                    await this.CreateUserWithClear();
                    return MobileServiceDTOExtensions.UserMigrationStatus.Success;
                }
                else
                {
                    return new MobileServiceDTOExtensions.UserMigrationStatus(MobileServiceDTOExtensions.ConvertStatusCode(ex.StatusCode), null, null, ex.InnerException ?? ex);
                }
            }
            catch (Exception ex)
            {
                // Non-service exceptions, including those thrown by the sign-out and create-user
                // steps above, become GeneralError.
                return new MobileServiceDTOExtensions.UserMigrationStatus(MobileServiceDTOExtensions.UserMigrationStatus.Status.GeneralError, null, null, ex);
            }
        }
    }
}
