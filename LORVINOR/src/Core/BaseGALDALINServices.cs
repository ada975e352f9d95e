/*
 * Partial of an abstract service class that loads workouts, sports definitions, dashboard activity
 * history and exercise videos from an authenticated mobile service, and reads the locally cached
 * member profile. The cached lookups follow one pattern: a loader delegate calls the service and
 * throws when validation fails, the cache wrapper applies a configured lifespan, and the cache
 * status becomes the response source. Most methods log and track errors and return them inside a
 * GALDALINServicesResponse with a null result. The date-range history query is the exception: it
 * rethrows. A key-value flag records whether the profile wizard was shown to a user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using Microsoft.AppCenter.Crashes;
using System.Security.Cryptography;
using System.IdentityModel.Tokens.Jwt;
using IdentityModel.Client;
using System.Security.Claims;
using Newtonsoft.Json.Linq;
using LORVINOR.Models.DTO.GALDALIN;
using MonkeyCache;
using LORVINOR.Utilities;
using LORVINOR.Models;
using LORVINOR.Core.Interfaces;
using Fitbit.Api.Portable;
using Newtonsoft.Json;
using Fitbit.Api.Portable.Models;
using LORVINOR.Core.Extensions;

using Xamarin.Forms;
using Plugin.PushNotification;
using System.Net.Sockets;
using System.Diagnostics.CodeAnalysis;
using GoogleApi.Entities.Maps.Directions.Response;
using MonkeyCache.RealmDB;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        /// <summary>
        /// Key for the workouts list, built by GetCacheKey from the prefix, the Workouts type and
        /// 1; GetWorkouts reads and refreshes the entry under it.
        /// </summary>
        private string WorkoutsCacheKey
        {
            get
            {
                return MonkeyCacheCaching.GetCacheKey(workoutsCacheKeyPrefix, typeof(Workouts), 1);
            }
        }

        public event EventHandler ActivityDataChanged;
        public event EventHandler<MemberProfile> ProfileDataChanged;

        /// <summary>
        /// With isNeedForceUpdate the cache runs the loader even if an entry exists; otherwise a
        /// stored entry within the configured lifespan is returned and the service is not called.
        /// </summary>
        public async Task<GALDALINServicesResponse<Workouts>> GetWorkouts(bool isNeedForceUpdate = false)
        {
            try
            {
                var cacheResponse = await Dependencies.Caching.Get(WorkoutsCacheKey, async () =>
                {
                    var response = (await AuthenticatedMobileService.GetWorkoutsViewAsync(true)).LogGALDALINResponse();
                    // Throwing is the loader's only failure signal; whether the wrapper reports it
                    // as an Error status or it reaches the catch below, the caller gets a null
                    // result with source Unknown.
                    if (!response.Validate())
                        throw new Exception("GetWorkoutsView response validation failed.");
                    return response.Result.Convert(ThumbnailDescription, StreamingDescription);
                },
                TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PredefinedWorkoutsCachingLifespanInMinutes)),
                isNeedForceUpdate ? CacheRetrievalMode.ForceRefresh : CacheRetrievalMode.UseCache,
                CacheSaveMode.Save);

                // Any status other than Error counts as success, and ConvertSourceEnum turns the
                // cache status into the response source.
                if (cacheResponse.ResponseStatus != CachingResponse.Status.Error)
                {
                    return new GALDALINServicesResponse<Workouts>(cacheResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cacheResponse.ResponseStatus));
                }

                Logger.Current.Error(cacheResponse.Error);
                Analytics.Current.TrackException(cacheResponse.Error);
                return new GALDALINServicesResponse<Workouts>(null, GALDALINServicesResponse.Source.Unknown, cacheResponse.Error);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<Workouts>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        /// <summary>
        /// The routine IDs come from the workouts list, so this calls GetWorkouts, which may hit
        /// the service; if that fails or lists no routines, nothing is cleared.
        /// </summary>
        private async Task ClearPredefinedWorkouts()
        {
            // Must match the key built in GetPredefinedWorkout, including the "&galdalinWorkoutID="
            // separator, or these entries would not be found.
            string cacheKeyPrefix = predefinedWorkoutCacheKeyPrefix + "&galdalinWorkoutID=";
            var workouts = (await GetWorkouts()).Result;
            if (workouts != null && workouts.AllRoutines != null)
            {
                var cacheEntries = workouts.AllRoutines.ConvertAll(input =>
                {
                    return MonkeyCacheCaching.GetCacheKey(cacheKeyPrefix + input.GaldalinWorkoutId, typeof(PredefinedRoutine), 1);
                }).Where(arg => Dependencies.Caching.Exists(arg));
                Dependencies.Caching.Empty(cacheEntries.ToArray());
            }
        }

        /// <summary>
        /// Requests pages of 200 starting at page 1 and keeps items inside the range, stopping at
        /// the first page that contributes nothing. Example: if page 1 holds 200 items all dated
        /// after endDate, nothing matches and an empty list is returned without reading page 2.
        /// </summary>
        [MethodCallInterceptor]
        public async Task<IEnumerable<TrackedActivity>> GetActivityHistoryInDateRange(DateTime startDate, DateTime endDate)
        {
            try
            {
                List<TrackedActivity> activityHistory = new List<TrackedActivity>();
                int pageNumber = 1;
                bool hasMoreActivities = true;
                while (hasMoreActivities)
                {
                    var retrievalResponse = await GetActivityHistory(pageNumber, 200);
                    // Start is compared with the full timestamp and end by calendar day only, so
                    // an item at any time on endDate's day is included, while one on startDate's
                    // day but before its time is not.
                    var data = retrievalResponse.Result.Where(obj => obj.Date >= startDate && obj.Date.Date <= endDate);
                    if (data.Any())
                    {
                        activityHistory.AddRange(data);
                    }
                    else
                    {
                        hasMoreActivities = false;
                        break;
                    }
                    pageNumber++;
                }
                return activityHistory;
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                // After logging and tracking, the exception still reaches the caller, unlike the
                // other methods here, which wrap errors in the response.
                throw exc;
            }
        }

        /// <summary>
        /// Not cached. A non-success HTTP status yields IsError with the status code and source
        /// Service, while an exception yields source Unknown, so callers can tell the two apart.
        /// </summary>
        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(DateTime startOfMonth, DateTime endOfMonth, DateTime startOfWeek, DateTime endOfWeek)
        {
            try
            {
                var response = (await AuthenticatedMobileService.GetActivityHistoryForDashboardAsync(startOfMonth, endOfMonth, startOfWeek, endOfWeek)).LogGALDALINResponse();
                if (!response.IsSuccessStatusCode())
                {
                    return new GALDALINServicesResponse<ActivityHistoryForDashboard>(null, GALDALINServicesResponse.Source.Service) { IsError = true, ResponseStatusCode = (System.Net.HttpStatusCode)response.StatusCode };
                }

                return new GALDALINServicesResponse<ActivityHistoryForDashboard>(response.Result, GALDALINServicesResponse.Source.Service);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<ActivityHistoryForDashboard>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<List<Sport>>> GetSportsDefinitions()
        {
            try
            {
                // Always uses the cache, with no force option; the ".Definitions" suffix separates
                // this entry from other keys built on the same prefix.
                var cacheResponse = await Dependencies.Caching.Get(MonkeyCacheCaching.GetCacheKey(sportsCacheKeyPrefix + ".Definitions", typeof(Sport), 1),
                    async () =>
                    {
                        var response = await GetSports();
                        // The loader relies on GetSports setting IsError; throwing keeps a failed
                        // call from being returned as data.
                        if (response.IsError)
                            throw new Exception("GetSportsDefinitions response validation failed.");
                        return response.Result;
                    },
                    TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.SportsCachingLifespanInMinutes)),
                    CacheRetrievalMode.UseCache,
                    CacheSaveMode.Save);

                if (cacheResponse.ResponseStatus != CachingResponse.Status.Error)
                {
                    return new GALDALINServicesResponse<List<Sport>>(cacheResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cacheResponse.ResponseStatus));
                }

                Logger.Current.Error(cacheResponse.Error);
                Analytics.Current.TrackException(cacheResponse.Error);
                return new GALDALINServicesResponse<List<Sport>>(null, GALDALINServicesResponse.Source.Unknown, cacheResponse.Error);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<List<Sport>>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        /// <summary>
        /// Matches the given ID against GaldalinExerciseId in the full video list; Find gives null
        /// when no video matches, so Result is null.
        /// </summary>
        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<ExerciseVideo>> GetExerciseVideo(string galdalinWorkoutID, bool extended = false) =>
            (await this.GetExerciseVideos()).Convert<ExerciseVideo>(exerciseVideos => exerciseVideos.Find(ev => ev.GaldalinExerciseId == galdalinWorkoutID));

        /// <summary>
        /// Reads only the local profile cache, synchronously; a cache error also counts as not set
        /// up, because Result is null then.
        /// </summary>
        public bool UserFitnessProfileIsSetUp
        {
            get
            {
                GALDALINServicesResponse<MemberProfile> response = TryLoadProfileFromCache();
                return response.Result != null;
            }
        }

        /// <summary>
        /// Takes the first cached profile. An empty cache gives a null Result with source Cache and
        /// no error; an exception gives the same null result with the error attached.
        /// </summary>
        public GALDALINServicesResponse<MemberProfile> TryLoadProfileFromCache()
        {
            try
            {
                MemberProfile profile = ProfileCachingService.GetProfiles().FirstOrDefault();
                return new GALDALINServicesResponse<MemberProfile>(profile, GALDALINServicesResponse.Source.Cache);
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
                Logger.Current.Error(ex);
                return new GALDALINServicesResponse<MemberProfile>(null, GALDALINServicesResponse.Source.Cache, ex);
            }
        }

        /// <summary>
        /// Returns null when there is no profile or no picture bytes. The stream factory builds a
        /// new MemoryStream over the bytes each time the image source asks for one.
        /// </summary>
        public async Task<Xamarin.Forms.ImageSource> GetProfilePhoto()
        {
            GALDALINServicesResponse<MemberProfile> memberProfileResponse = await this.GetProfile(true);
            MemberProfile memberProfile = memberProfileResponse.Result;
            if (memberProfile != null)
            {
                ImageSource profilePhoto = memberProfile.ProfilePicture == null ? null : ImageSource.FromStream(() => new System.IO.MemoryStream(memberProfile.ProfilePicture));
                if (profilePhoto != null)
                {
                    return profilePhoto;
                }
            }
            return null;
        }

        /// <summary>
        /// The service response is only logged and exceptions are swallowed, so callers cannot tell
        /// whether the profile was created.
        /// </summary>
        private async Task CreateProfileAsync(BffProfile bffProfile)
        {
            try
            {
                var response = (await AuthenticatedMobileService.CreateProfileAsync(bffProfile)).LogGALDALINResponse();
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
            }
        }

        /// <summary>
        /// Returns the flag as it was before this call. With logThisUser it is set to true in a
        /// fire-and-forget task, so a user's first call returns false and later calls return true
        /// once that write has finished.
        /// </summary>
        public bool UserHasAlreadyBeenPresentedProfileWizard(string userId, bool logThisUser = true)
        {
            string key = "ProfileWizardPresented_" + userId;
            var result = KVPStore.GetValue<bool>(key);
            if (logThisUser)
                Task.Run(() => KVPStore.SetValueAsync(key, true));
            return result;
        }
    }
}
