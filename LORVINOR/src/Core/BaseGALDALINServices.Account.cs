/*
 * Looks up an email address with the unauthenticated mobile service and turns the reply into an
 * AccountLookupResponse that carries a lookup code and the given name. Service errors and other
 * exceptions are also mapped to a code, so callers get a response instead of an exception. Each
 * call that gets past the blank-email check records exactly one AccountLookup analytics event.
 * Paths along the way fill a shared property bag with the result, the status code and the
 * exception details.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;
using JetBrains.Annotations;
using static LORVINOR.Models.AccountLookupResponse;
using static LORVINOR.Core.Analytics;
using MethodDecorator.Fody.Interfaces;
using IdentityModel.OidcClient.Results;
using System.Security.Claims;
using Realms;
using IdentityModel.OidcClient;
using Plugin.DeviceInfo;
using System.Linq;
using Xamarin.Essentials;
using Fitbit.Api.Portable.Models;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        ///<inheritdoc/>
        public async Task<AccountLookupResponse> AccountLookup(string email)
        {
            // A blank or whitespace email returns Error before the try block, so no service call
            // is made and no analytics event is tracked.
            if (string.IsNullOrWhiteSpace(email))
            {
                return new LORVINOR.Models.AccountLookupResponse { Email = email, Code = LookupDetailsCode.Error };
            }

            // Every path below adds properties to this bag, and the finally block sends it once.
            var eventProperties = new AnalyticsProperties();

            try
            {
                // The unauthenticated service is set up here, before UnauthenticatedMobileService
                // is used on the next line.
                await InitializeUnauthenticatedService(true, false);

                var result = await UnauthenticatedMobileService.GetAccountStatusAsync(new BffAccountLookupRequest { Email = email});

                // A missing reply, result or code maps to Unknown; otherwise ConvertCode
                // translates the service's code.
                var resultCode = result?.Result?.Code == null ? LookupDetailsCode.Unknown : ConvertCode(result.Result?.Code);
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Result, resultCode.ToString());

                return new LORVINOR.Models.AccountLookupResponse { Email = email, GivenName = result.Result?.GivenName, Code = resultCode };
            }
            catch (Models.DTO.GALDALIN.GALDALINException exception)
            {

                // The inner exception is preferred so that analytics records the underlying cause,
                // and the wrapper is used when there is none.
                var innerEx = exception.InnerException ?? exception;
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.HttpStatusCode, exception.StatusCode.ToString());
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.ExceptionType, innerEx.GetType().Name);
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Message, innerEx.Message);

                // A 404 means the service has no account for this email, so it becomes
                // UnknownEmail; any other status, such as 500, falls through to Error.
                if (exception.StatusCode == 404)
                {
                    eventProperties.AddOrUpdate(Analytics.PropertyKeys.Result, LookupDetailsCode.UnknownEmail.ToString());
                    return new LORVINOR.Models.AccountLookupResponse { Email = email, Code = LookupDetailsCode.UnknownEmail };
                }

                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Result, LookupDetailsCode.Error.ToString());
                return new LORVINOR.Models.AccountLookupResponse { Email = email, Code = LookupDetailsCode.Error };
            }
            catch (Exception ex)
            {
                // Non-service exceptions map to Unknown and are also sent to TrackException, which
                // the GALDALINException path does not do.
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Result, LookupDetailsCode.Unknown.ToString());
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.ExceptionType, ex.GetType().Name);
                eventProperties.AddOrUpdate(Analytics.PropertyKeys.Message, ex.Message);
                Analytics.Current.TrackException(ex);

                return new LORVINOR.Models.AccountLookupResponse { Email = email, Code = LookupDetailsCode.Unknown };
            }
            finally
            {
                // This runs after every return inside the try and catch blocks, so the event
                // always includes the Result value that path set.
                Analytics.Current.TrackEvent(Analytics.EventKeys.AccountLookup, eventProperties);
            }
        }
    }
}
