/*
 * Gets the loyalty dashboard from the authenticated mobile service and wraps it in a
 * GALDALINServicesResponse. A successful reply is converted and marked as coming from the service.
 * A failure gives a null payload marked Unknown, with the exception attached when one was thrown.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.LoyaltyService;
using LORVINOR.Utilities;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.DTO.GALDALIN;
using JetBrains.Annotations;
using static LORVINOR.Models.AccountLookupResponse;
using static LORVINOR.Core.Analytics;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        public async Task<GALDALINServicesResponse<LoyaltyDashboardResponse>> GetLoyaltyDashboard()
        {
            try
            {
                var response = await AuthenticatedMobileService.GetLoyaltyDashboardDataAsync();
                // LogGALDALINResponse returns the response it logs, so the result is assigned back
                // here.
                response = response.LogGALDALINResponse();

                // The null result is returned only when the status is not 200 and there is also no
                // result body.
                if (response.StatusCode != 200 && response.Result == null)
                {
                    return new GALDALINServicesResponse<LoyaltyDashboardResponse>(null, GALDALINServicesResponse.Source.Unknown);
                }

                return new GALDALINServicesResponse<LoyaltyDashboardResponse>(response.Result.Convert(), GALDALINServicesResponse.Source.Service);
            }
            catch (Exception ex)
            {
                // The exception is logged, tracked and then carried inside the wrapper, so it is
                // never thrown to the caller.
                Logger.Current.Error(ex, null);
                Analytics.Current.TrackException(ex);

                return new GALDALINServicesResponse<LoyaltyDashboardResponse>(null, GALDALINServicesResponse.Source.Unknown, ex);
            }
        }
    }
}
