/*
 * Fetches the app's global settings from the authenticated mobile service and tags them with that
 * service's DataSource. Any exception is logged by its message only, tracked, and returned as a
 * response with null data and Unknown source, so callers check the error instead of catching.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Utilities;
using Microsoft.AppCenter.Analytics;
using GALDALIN = LORVINOR.Models.DTO.GALDALIN;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {
        /// <summary>
        /// The interceptor attribute logs each call on entry with this prefix.
        /// </summary>
        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<AppGlobalSettingsResponse>> GetAppGlobalSettings()
        {
            try
            {
                var response = await this.AuthenticatedMobileService.GetGlobalSettingsAsync();

                return new GALDALINServicesResponse<AppGlobalSettingsResponse>(
                    data   : response,
                    source : AuthenticatedMobileService.DataSource);

            }
            catch (Exception e)
            {
                LogCategory.GALDALIN.Error("GALDALIN external api failed with an error.", e.Message);
                Analytics.Current.TrackException(e);

                return new GALDALINServicesResponse<AppGlobalSettingsResponse>(
                    data   : null,
                    source : GALDALINServicesResponse.Source.Unknown,
                    error  : e);
            }
        }
    }
}
