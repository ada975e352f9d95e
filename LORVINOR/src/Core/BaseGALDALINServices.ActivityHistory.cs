/*
 * Fetches an activity summary and paged activity history from the authenticated mobile service.
 * Each successful result is cached, and when a call or its validation fails the cached copy is
 * served instead. The paged GetActivityHistory is the building block. The date-range overload and
 * the dashboard method call it with 200-item pages, appending further pages until a stop condition
 * is met, and then filter by date. Errors are logged and tracked, and come back inside the
 * response wrapper with Source.Unknown instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        public async Task<GALDALINServicesResponse<ActivitySummary>> GetActivitySummary(DateTime? start, DateTime? end)
        {
            GALDALINServicesResponse<ActivitySummary> response;

            // Converting first means the cache key and the "Z"-suffixed strings sent to the
            // service both use UTC values.
            start = start?.ToUniversalTime();
            end = end?.ToUniversalTime();

            // The key is built before defaults are filled in, so calls passing null share one
            // entry no matter what the current time is.
            var cacheKey = this.activitySummaryCacheKeyPrefix;
            cacheKey += start == null ? string.Empty : "&start=" + start;
            cacheKey += end == null ? string.Empty : "&end=" + end;

            try
            {
                // When end is missing it is now, and when start is missing it is 30 days before
                // end. A start that is not earlier than end is also reset, so start equal to end
                // plus one hour becomes end minus 30 days.
                var days30 = TimeSpan.FromDays(30);
                if (end == null)
                {
                    end = DateTime.UtcNow;
                }

                if (start == null)
                {
                    start = end.Value.Subtract(days30);
                }

                if (start.Value >= end.Value)
                {
                    start = end.Value.Subtract(days30);
                }

                // End is passed as the first argument and start as the second, each with
                // millisecond precision and invariant culture.
                var result = (await AuthenticatedMobileService.GetActivitySummaryAsync(end.Value.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.DateTimeFormatInfo.InvariantInfo),
                start.Value.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.DateTimeFormatInfo.InvariantInfo))).LogGALDALINResponse();

                // Throwing here sends control to the catch block, which serves the cached copy.
                if (!result.Validate())
                {
                    throw new Exception("GetActivitySummary response validation failed.");
                }

                var responseResult = result.Convert();

                Dependencies.Caching.Set<ActivitySummary>(MonkeyCacheCaching.GetCacheKey(cacheKey, typeof(ActivitySummary), 1), responseResult, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ActivitySummaryCachingLifespanInMinutes)));

                response = new GALDALINServicesResponse<ActivitySummary>(responseResult, GALDALINServicesResponse.Source.Service, null);
            }
            catch (Exception error)
            {
                Logger.Current.Error(error);
                Analytics.Current.TrackException(error);
                // The fallback uses the same key as the Set above. Cached data is returned only
                // when the cache status is not Error and the data is non-null, with its source
                // mapped from that status.
                var cachedResponse = await Dependencies.Caching.Get<ActivitySummary>(MonkeyCacheCaching.GetCacheKey(cacheKey, typeof(ActivitySummary), 1),
                                                                        null,
                                                                        TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ActivitySummaryCachingLifespanInMinutes)));
                if (cachedResponse.ResponseStatus != CachingResponse.Status.Error && cachedResponse.Data != null)
                {
                    response = new GALDALINServicesResponse<ActivitySummary>(cachedResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachedResponse.ResponseStatus));
                }
                else
                {
                    // With no usable cache the caller gets a null result carrying the original
                    // exception.
                    response = new GALDALINServicesResponse<ActivitySummary>(null, GALDALINServicesResponse.Source.Unknown, error);
                }
            }

            return response;
        }

        public async Task<GALDALINServicesResponse<List<TrackedActivity>>> GetActivityHistory(int pageNumber, int pageSize)
        {
            GALDALINServicesResponse<List<TrackedActivity>> response;

            // Each page number and size pair gets its own entry; the page size is appended under
            // the "&end=" label.
            var cacheKey = this.activityHistoryCacheKeyPrefix;
            cacheKey += "&pageNumber=" + pageNumber;
            cacheKey += "&end=" + pageSize;

            try
            {
                // The three requests run concurrently; if any of them faults, awaiting WhenAll
                // throws and control reaches the catch block.
                var sportsDefinitionTask = GetSportsDefinitions();
                var workoutsTask = GetWorkouts(false);
                var getActivityTask = AuthenticatedMobileService.GetActivitiesAsync(pageNumber, pageSize);
                await Task.WhenAll(sportsDefinitionTask, workoutsTask, getActivityTask);

                if (getActivityTask.Exception != null || getActivityTask.Result == null || !getActivityTask.Result.Validate())
                {
                    throw new Exception("GetActivityHistory response validation failed.");
                }

                // Conversion needs both the sport definitions and the workout routines, so an
                // error in either aborts the whole page.
                if (sportsDefinitionTask.Result?.Error != null)
                {
                    throw new Exception("Sports definition in GetActivityHistory call failed");
                }

                if (workoutsTask.Result?.Error != null)
                {
                    throw new Exception("Workouts definition in GetActivityHistory call failed");
                }

                var responseResult = getActivityTask.Result.Result.Convert(sportsDefinitionTask.Result.Result, workoutsTask.Result.Result.AllRoutines);

                Dependencies.Caching.Set<List<TrackedActivity>>(MonkeyCacheCaching.GetCacheKey(cacheKey, typeof(List<TrackedActivity>), 1), responseResult, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ActivitySummaryCachingLifespanInMinutes)));

                response = new GALDALINServicesResponse<List<TrackedActivity>>(responseResult, GALDALINServicesResponse.Source.Service, null);
            }
            catch (Exception error)
            {
                Logger.Current.Error(error);
                Analytics.Current.TrackException(error);
                var cachedResponse = await Dependencies.Caching.Get<List<TrackedActivity>>(MonkeyCacheCaching.GetCacheKey(cacheKey, typeof(List<TrackedActivity>), 1),
                                                                                 null,
                                                                                 TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ActivityHistoryCachingLifespanInMinutes)),
                                                                                 CacheRetrievalMode.UseCache,
                                                                                 CacheSaveMode.Discard);
                if (cachedResponse.ResponseStatus != CachingResponse.Status.Error && cachedResponse.Data != null)
                {
                    response = new GALDALINServicesResponse<List<TrackedActivity>>(cachedResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachedResponse.ResponseStatus));
                }
                else
                {
                    response = new GALDALINServicesResponse<List<TrackedActivity>>(null, GALDALINServicesResponse.Source.Unknown, error);
                }
            }

            return response;
        }

        /// <summary>
        /// Activities before startDate are loaded by requesting 200-item pages until an empty page
        /// arrives or some collected activity predates startDate. With 450 activities all in range,
        /// pages 1 to 4 return 200, 200, 50 and 0 items, so four requests are made.
        /// </summary>
        public async Task<IEnumerable<TrackedActivity>> GetActivityHistory(DateTime startDate, DateTime endDate)
        {
            var pageSize = 200;
            GALDALINServicesResponse<List<TrackedActivity>> allActivities = await GetActivityHistory(1, pageSize);
            var pageNumber = 1;

            // Further pages are requested only when the first page is full; a short or failed
            // first page is used on its own.
            if (allActivities?.Result?.Count >= pageSize)
            {
                GALDALINServicesResponse<List<TrackedActivity>> nextPage;
                do
                {
                    pageNumber++;
                    nextPage = await GetActivityHistory(pageNumber, pageSize);
                    try
                    {
                        // A page with no result is logged and not appended, and because its count
                        // is null the loop condition then ends paging.
                        if (nextPage.Result == null)
                        {
                            throw new Exception("Result of GetActivityHistory response is null.");
                        }

                        allActivities?.Result?.AddRange(nextPage.Result);
                    }
                    catch (Exception error)
                    {
                        Logger.Current.Error(error);
                        Analytics.Current.TrackException(error);
                    }
                }
                while (nextPage?.Result?.Count > 0 && allActivities?.Result?.Any(a => a.Date < startDate) == false);
            }

            // Both bounds are inclusive; the method returns null when the first page had no
            // result.
            return allActivities?.Result?.Where(a => a.Date >= startDate && a.Date <= endDate);
        }

        public async Task<GALDALINServicesResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboard(DateTime startOfWeek, DateTime endOfWeek, DateTime startOfMonth, DateTime endOfMonth)
        {
            var pageSize = 200;
            GALDALINServicesResponse<List<TrackedActivity>> activityResponse = await GetActivityHistory(1, pageSize);
            var pageNumber = 1;
            // Paging has to reach whichever range starts earlier, so the earlier of the week and
            // month starts is the cut-off.
            var startDate = startOfMonth < startOfWeek ? startOfMonth : startOfWeek;
            var trackedActivities = activityResponse.Result;
            // ToList copies page 1 before later pages are appended, so the dashboard gets the
            // first page unchanged.
            List<TrackedActivity> firstPage = trackedActivities?.ToList();
            // More pages are fetched only when the first page is full and none of its activities
            // predate the cut-off; trackedActivities is therefore non-null inside this block.
            if (trackedActivities?.Count >= pageSize && trackedActivities.All(a => a.Date >= startDate))
            {
                GALDALINServicesResponse<List<TrackedActivity>> nextPage;
                do
                {
                    pageNumber++;
                    nextPage = await GetActivityHistory(pageNumber, pageSize);
                    try
                    {
                        if (nextPage.Result == null)
                        {
                            throw new Exception("Result of GetActivityHistory response is null.");
                        }

                        trackedActivities.AddRange(nextPage.Result);
                    }
                    catch (Exception error)
                    {
                        // Unlike the other overload, a failed page is only tracked through
                        // analytics and not logged.
                        Analytics.Current.TrackException(error);
                    }
                }
                while (nextPage?.Result?.Count > 0 && nextPage.Result.All(a => a.Date >= startDate));
            }

            // Week and month filters are inclusive at both ends and run over every collected page.
            var history = trackedActivities != null ? new ActivityHistoryForDashboard(trackedActivities.Where(activity => activity.Date >= startOfWeek && activity.Date <= endOfWeek),
                                                                            trackedActivities.Where(activity => activity.Date >= startOfMonth && activity.Date <= endOfMonth),
                                                                            firstPage) : new ActivityHistoryForDashboard();

            // Source and error come from the first page alone, so a failure on a later page does
            // not show in the response.
            return new GALDALINServicesResponse<ActivityHistoryForDashboard>(history, activityResponse.ResultSource, activityResponse.Error);
        }
    }
}
