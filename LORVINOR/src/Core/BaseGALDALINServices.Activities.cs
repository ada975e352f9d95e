/*
 * Loads the live-workout schedule through the shared cache and fetches it from the authenticated
 * mobile service on a miss or a forced refresh. The outcome is wrapped in a
 * GALDALINServicesResponse carrying data, source and any error, so failures come back in the
 * response instead of being thrown. Also empties the workouts cache entry and maps a wearable kind
 * to the service's data-source type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Utilities;
using Microsoft.AppCenter.Analytics;
using static LORVINOR.Core.AppConfiguration;
using GALDALIN = LORVINOR.Models.DTO.GALDALIN;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {
		#region IPFXServices


        /// <summary>
        /// Pass true to skip the cache and refetch from the service; otherwise the cache may return
        /// a stored list.
        /// </summary>
        public async Task<GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>> GetLiveWorkoutsScheduleAsync(bool isNeedForceUpdate = false)
        {
            try
            {
                var response = await Dependencies.Caching.Get(
                    key: MonkeyCacheCaching.GetCacheKey(liveWorkoutsScheduleCacheKeyPrefix, typeof(List<LiveWorkoutScheduleItem>), 1),
                    fetchFunction: async () =>
                    {
                        // A null service response or a null Result becomes null here, and the
                        // lambda then hands null to the cache rather than an empty list.
                        var result = (await AuthenticatedMobileService.GetScheduleAsync()).LogGALDALINResponse()?.Result;
                        
                        // Items are sorted by Date ascending before wrapping, so callers get the
                        // schedule in chronological order.
                        return result == null ? null : result.OrderBy(dto => dto.Date).Select(dto => new LiveWorkoutScheduleItem(dto)).ToList();
                    },
                    expireIn: TimeSpan.FromMinutes(
                        Current.Get((IConfigurationProperties x) => x.Settings.LiveWorkoutsScheduleCachingLifespanInMinutes)),
                    retrievalMode: isNeedForceUpdate ? CacheRetrievalMode.ForceRefresh : CacheRetrievalMode.UseCache);

                // A caching error arrives as a status, not an exception, so it is logged, tracked
                // and turned into a response with no data and Unknown source.
                if (response.ResponseStatus == CachingResponse.Status.Error)
                {
                    Logger.Current.Error(response.Error);
                    Analytics.Current.TrackException(response.Error);

                    return new GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>(
                        result : null,
                        source : GALDALINServicesResponse.Source.Unknown,
                        error  : response.Error);
                }

                return new GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>(
                    result : response.Data,
                    source : GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus));
            }
            catch (Exception ex)
            {
                // Any exception from the cache call or the fetch ends here and is returned inside
                // the response.
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);

                return new GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>(
                    result : null,
                    source : GALDALINServicesResponse.Source.Unknown,
                    error  : ex);
            }
        }

        public void ClearCachedWorkouts()
        {
            Dependencies.Caching.Empty(WorkoutsCacheKey);
        }
        #endregion

        /// <summary>
        /// AppleHealth maps to HK, and Fitbit and every other wearable fall through to FITBIT.
        /// </summary>
        private GALDALIN.MobileService.DataSourceType IntegrationDataSourceType(WearableKey wearableType)
        {
            switch (wearableType)
            {
                case WearableKey.AppleHealth:
                    return GALDALIN.MobileService.DataSourceType.HK;
                case WearableKey.Fitbit:
                    return GALDALIN.MobileService.DataSourceType.FITBIT;
                default:
                    return GALDALIN.MobileService.DataSourceType.FITBIT;
            }
        }
    }
}
