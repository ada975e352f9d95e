using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Utilities;
using Microsoft.AppCenter.Analytics;
using static LORVINOR.Models.AppConfiguration;
using GALDALIN = LORVINOR.Models.DTO.GALDALIN;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {
		#region IPFXServices

		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
		public async Task<GALDALINServicesResponse<GALDALIN.MobileService.ConvertedDeeplink>> ConvertDeepLinkAsync(string deepLink, GALDALIN.MobileService.UrlCategory deepLinkCategory)
		{
			return await AuthenticatedMobileService.ConvertDeepLinkAsync(deepLink, deepLinkCategory);
		}


        /// <summary>
        /// Loads the schedule through the cache; a forced update bypasses any cached copy and goes
        /// straight to the service. Errors never throw: they come back inside the response with
        /// null data.
        /// </summary>
        public async Task<GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>> GetLiveWorkoutsScheduleAsync(bool isNeedForceUpdate = false)
        {
            try
            {
                var response = await Dependencies.Caching.Get(
                    cacheKey : MonkeyCacheCaching.GetCacheKey(liveWorkoutsScheduleCacheKeyPrefix, typeof(List<LiveWorkoutScheduleItem>)),
                    retrieveFunction: async () =>
                    {
                        // A null result from the service is passed on as null rather than an empty
                        // list, so callers can tell "no answer" from "no workouts".
                        var result = (await AuthenticatedMobileService.GetScheduleAsync()).LogGALDALINResponse()?.Result;
                        
                        // Items are sorted by date before conversion, so callers receive the
                        // schedule in chronological order without sorting again.
                        return result == null ? null : result.OrderBy(dto => dto.Date).Select(dto => new LiveWorkoutScheduleItem(dto)).ToList();
                    },
                    cacheDuration: TimeSpan.FromMinutes(
                        Current.Get((IConfigurationProperties x) => x.Settings.LiveWorkoutsScheduleCachingLifespanInMinutes)),
                    retrieveMode: isNeedForceUpdate ? CacheRetrievalMode.FromSourceOnly : CacheRetrievalMode.CacheIfAvailable);

                // A caching error is reported like an exception and returned with Source.Unknown,
                // so callers must check the error before using the data.
                if (response.ResponseStatus == CachingResponse.Status.Error)
                {
                    Logger.Current.Error(response.Error);
                    Analytics.Current.TrackException(response.Error);

                    return new GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>(
                        data   : null,
                        source : GALDALINServicesResponse.Source.Unknown,
                        error  : response.Error);
                }

                // The source reports whether the data came from the cache or from the service, as
                // converted from the caching status.
                return new GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>(
                    data   : response.Data,
                    source : GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus));
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);

                return new GALDALINServicesResponse<List<LiveWorkoutScheduleItem>>(
                    data   : null,
                    source : GALDALINServicesResponse.Source.Unknown,
                    error  : ex);
            }
        }

        /// <summary>
        /// Clears the entry under WorkoutsCacheKey, which is a different key from the one the live
        /// schedule is cached under.
        /// </summary>
        public void ClearCachedWorkouts()
        {
            Dependencies.Caching.Empty(WorkoutsCacheKey);
        }

        #endregion

		/// <summary>
		/// Failures are logged and tracked but never rethrown, so callers cannot tell whether the
		/// sync succeeded.
		/// </summary>
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN External Integration Request sent:")]
		public async Task SyncExternalIntegrationProfileData(
            WearableKey wearableType,
            GALDALIN.MobileService.Height height,
            GALDALIN.MobileService.Weight weight)
		{
			try
			{
                await this.AuthenticatedMobileService.SyncExternalIntegrationProfileDataAsync(new ProfileSend()
				{
					Weight = weight,
					Height = height,
					Gender = "NA",
                    ProcessOption = ProcessOption.All,
					Integrations = new IntegrationList()
					{
                        new GALDALIN.MobileService.IntegrationItem()
						{
							// Both fields take the same mapped value from the wearable type.
							DataSource = IntegrationDataSourceType(wearableType),
                            DataSourceType = IntegrationDataSourceType(wearableType)
						}
					}
				}).LogGALDALINResponse();
			}
			catch (Exception e)
			{
				LogCategory.GALDALIN.Error("GALDALIN external api failed with an error.", e);
				Analytics.Current.TrackException(e);
			}
		}

		/// <summary>
		/// Sends a single activity wrapped in a one-item list; like the profile sync, errors are
		/// swallowed after logging.
		/// </summary>
		[MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN External Integration Request sent:")]
		public async Task SyncExternalIntegrationActivity(
            WearableKey wearableType,
            WearableActivity activity)
		{
			try
			{
                await this.AuthenticatedMobileService.SyncExternalIntegrationActivitiesAsync(new ActivityList()
				{
					Items = new List<Activity>()
					{
						activity
					}
				}).LogGALDALINResponse();
			}
			catch (Exception e)
			{
				LogCategory.GALDALIN.Error("GALDALIN external api failed with an error.", e);
                Analytics.Current.TrackException(e);
            }
		}

        /// <summary>
        /// Only Apple Health maps to Apple; Fitbit and every other wearable type map to Fitbit.
        /// </summary>
        private GALDALIN.MobileService.DataSourceType IntegrationDataSourceType(WearableKey wearableType)
        {
            switch (wearableType)
            {
                case WearableKey.AppleHealth:
                    return GALDALIN.MobileService.DataSourceType.Apple;
                case WearableKey.Fitbit:
                    return GALDALIN.MobileService.DataSourceType.Fitbit;
                default:
                    return GALDALIN.MobileService.DataSourceType.Fitbit;
            }
        }
    }
}
