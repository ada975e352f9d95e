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
using LORVINOR.Models.DTO.GALDALIN.BlueJeans;
using MonkeyCache;
using LORVINOR.Utilities;
using LORVINOR.Models;
using LORVINOR.Core.Interfaces;
using Fitbit.Api.Portable;
using LORVINOR.Core.Constants;
using Newtonsoft.Json;
using Fitbit.Api.Portable.Models;
using LORVINOR.Core.Extensions;
using LORVINOR.Core.Exceptions;

using Xamarin.Forms;
using LORVINOR.Core.Core.Datastore;
using Plugin.PushNotification;
using System.Net.Sockets;
using System.Diagnostics.CodeAnalysis;
using GoogleApi.Entities.Maps.Directions.Response;
using MonkeyCache.RealmDB;
using LORVINOR.Models.DTO.GALDALIN.AuthenticationModel;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities.Json;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        private string WorkoutsCacheKey
        {
            get
            {
                // The key includes the Workouts type and version 1, so changing either leaves old
                // entries unreachable.
                return MonkeyCacheCaching.GetCacheKey(workoutsCacheKeyPrefix, typeof(Workouts), 1);
            }
        }

        public event EventHandler ActivityDataChanged;
        public event EventHandler<MemberProfile> ProfileDataChanged;

        public async Task<GALDALINServicesResponse<Workouts>> GetWorkouts(bool isNeedForceUpdate = false)
        {
            try
            {
                // The factory runs only when the cache cannot answer; throwing from it turns into
                // an Error status rather than escaping here.
                var cacheResponse = await Dependencies.Caching.Get(WorkoutsCacheKey, async () =>
                {
                    var response = await AuthenticatedMobileService.GetWorkoutsViewAsync(true).LogGALDALINResponse();
                    if (!response.Validate())
                        throw new Exception("GetWorkoutsView response validation failed.");
                    // Thumbnail and streaming descriptions are applied before caching, so cached
                    // workouts already hold them.
                    return response.Result.Convert(ThumbnailDescription, StreamingDescription);
                },
                TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PredefinedWorkoutsCachingLifespanInMinutes)),
                isNeedForceUpdate ? CacheRetrievalMode.ReturnFreshCacheElseForceUpdate : CacheRetrievalMode.ReturnCacheElseFresh,
                CacheSaveMode.Save);

                if (cacheResponse.ResponseStatus != CachingResponse.Status.Error)
                {
                    return new GALDALINServicesResponse<Workouts>(cacheResponse.Data, cacheResponse.ResponseStatus.ConvertSourceEnum());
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

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<PredefinedRoutine>> GetPredefinedWorkout(string galdalinWorkoutID)
        {
            try
            {
                try
                {
                    // One cache entry per workout id; a null id gives a key ending in the
                    // separator and is sent to the server as empty.
                    var cacheResponse = await Dependencies.Caching.Get(string.Concat(predefinedWorkoutCacheKeyPrefix, "&galdalinWorkoutID=", galdalinWorkoutID),
                        async () =>
                        {
                            var response = await this.AuthenticatedMobileService.GetPredefinedWorkoutAsync(galdalinWorkoutID ?? "");
                            if (!response.Validate())
                                throw new Exception("GetWorkoutsView response validation failed.");
                            return response.Result.Convert(ThumbnailDescription, StreamingDescription);
                        },
                        TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PredefinedWorkoutsCachingLifespanInMinutes)),
                        CacheRetrievalMode.ReturnCacheElseFresh,
                        CacheSaveMode.Save);

                    if (cacheResponse.ResponseStatus != CachingResponse.Status.Error)
                    {
                        return new GALDALINServicesResponse<PredefinedRoutine>(cacheResponse.Data, cacheResponse.ResponseStatus.ConvertSourceEnum());
                    }

                    Logger.Current.Error(cacheResponse.Error);
                    Analytics.Current.TrackException(cacheResponse.Error);
                    return new GALDALINServicesResponse<PredefinedRoutine>(null, GALDALINServicesResponse.Source.Unknown, cacheResponse.Error);
                }
                catch (Exception exc)
                {
                    Logger.Current.Error(exc);
                    Analytics.Current.TrackException(exc);
                    return new GALDALINServicesResponse<PredefinedRoutine>(null, GALDALINServicesResponse.Source.Unknown, exc);
                }
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
                Analytics.Current.TrackException(e);
                return new GALDALINServicesResponse<PredefinedRoutine>(null, GALDALINServicesResponse.Source.Unknown, e);
            }
        }

        private async Task ClearPredefinedWorkouts()
        {
            // Must match the key built in GetPredefinedWorkout, including the "&galdalinWorkoutID="
            // separator, or these entries would not be found.
            string cacheKeyPrefix = predefinedWorkoutCacheKeyPrefix + "&galdalinWorkoutID=";
            // Getting the workout list may itself hit the server when its cache is empty or
            // expired.
            var workouts = (await GetWorkouts()).Result;
            if (workouts != null && workouts.AllRoutines != null)
            {
                var cacheEntries = workouts.AllRoutines.ConvertAll(input =>
                {
                    // The type and version argument 1 must match what the caching layer uses when
                    // it stores a PredefinedRoutine under this prefix.
                    return MonkeyCacheCaching.GetCacheKey(cacheKeyPrefix + input.GaldalinWorkoutId, typeof(PredefinedRoutine), 1);
                }).Where(arg => Dependencies.Caching.Exists(arg));
                Dependencies.Caching.Empty(cacheEntries.ToArray());
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<ActivitySummary>> GetActivitySummary(DateTime? start, DateTime? end)
        {
            try
            {
                var response = await AuthenticatedMobileService.GetActivitySummaryAsync(start, end).LogGALDALINResponse();
                if (!response.Validate())
                {
                    // Validation failures are returned with Server as the source and a converted
                    // server error, while exceptions below report Unknown.
                    return new GALDALINServicesResponse<ActivitySummary>(null, GALDALINServicesResponse.Source.Server, GALDALINResponseExtensions.ConvertFromGALDALINResponseError(response.Error));
                }

                return new GALDALINServicesResponse<ActivitySummary>(response.Result, GALDALINServicesResponse.Source.Server);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<ActivitySummary>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }
        
        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<List<TrackedActivity>>> GetActivityHistory(int pageNumber = 1, int pageSize = 200)
        {
            try
            {
                var response = await AuthenticatedMobileService.GetActivityHistoryAsync(pageNumber, pageSize).LogGALDALINResponse();
                if (!response.Validate())
                {
                    return new GALDALINServicesResponse<List<TrackedActivity>>(null, GALDALINServicesResponse.Source.Server, GALDALINResponseExtensions.ConvertFromGALDALINResponseError(response.Error));
                }

                return new GALDALINServicesResponse<List<TrackedActivity>>(response.Result, GALDALINServicesResponse.Source.Server);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<List<TrackedActivity>>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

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
                    // Uses the default page size of 200; a failed page returns a null result, and
                    // the Where call then throws into the catch below.
                    var retrievalResponse = await GetActivityHistory(pageNumber);
                    // The lower bound compares the full timestamp while the upper bound compares
                    // only the date, so any activity on the end day is included regardless of its
                    // time. Example: end 2:00 still keeps an activity at 23:30 that day.
                    var data = retrievalResponse.Result.Where(obj => obj.AdjustedStartTime >= startDate && obj.AdjustedStartTime.Date <= endDate);
                    // Paging stops at the first page with no activity in the range, which relies
                    // on history arriving newest first; a page whose entries all fall after the
                    // end date also ends the loop.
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
                // Unlike the other methods this one rethrows to the caller after logging instead
                // of returning an error response.
                throw exc;
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<ActivityHistoryForDashboard>> GetActivityHistoryForDashboardAsync(DateTime startOfMonth, DateTime endOfMonth, DateTime startOfWeek, DateTime endOfWeek)
        {
            try
            {
                var response = await AuthenticatedMobileService.GetActivityHistoryForDashboardAsync(startOfMonth, endOfMonth, startOfWeek, endOfWeek).LogGALDALINResponse();
                if (!response.Validate())
                {
                    return new GALDALINServicesResponse<ActivityHistoryForDashboard>(null, GALDALINServicesResponse.Source.Server, GALDALINResponseExtensions.ConvertFromGALDALINResponseError(response.Error));
                }

                return new GALDALINServicesResponse<ActivityHistoryForDashboard>(response.Result, GALDALINServicesResponse.Source.Server);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<ActivityHistoryForDashboard>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<string>> CreateActivity(ActivityEntry activity, bool isActivityUpdate)
        {
            try
            {
                var response = await AuthenticatedMobileService.CreateActivityAsync(activity, isActivityUpdate).LogGALDALINResponse();
                if (!response.Validate())
                {
                    return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Server, GALDALINResponseExtensions.ConvertFromGALDALINResponseError(response.Error));
                }

                // Only activities from this app are also sent to the security context, on a
                // background task that is not awaited, so its failures never reach this method's
                // catch and do not affect the returned id.
                if (activity.Source == Constants.TrackedActivitySource.ForceApp)
                {
                    Task.Run(() =>
                    {
                        // The nullable numeric fields are cast to Int32; a null value throws
                        // inside the background task, not here.
                        this.securityContext.CreateRoutineActivity((Int32)activity.AuthenticatedMemberSportUniqueID,
                                                  (Int32)activity.AuthenticatedMemberGaldalinWorkoutUniqueId,
                                                  (Int32)activity.CalorieCount,
                                                  (Int32)activity.DurationSeconds,
                                                  (Int32)activity.AvgHr,
                                                  (Int32)activity.MaxHr);
                    });
                }

                // Exactly one analytics event is sent per successful create; any source other than
                // Manual or Routine counts as a posted workout.
                if (activity.Source == Constants.TrackedActivitySource.Manual)
                    this.analytics.TrackEvent(Constants.Analytics.AddManualWorkout);
                else if (activity.Source == Constants.TrackedActivitySource.Routine)
                    this.analytics.TrackEvent(Constants.Analytics.LoggedWPI);
                else
                    this.analytics.TrackEvent(Constants.Analytics.PostedWorkout);

                return new GALDALINServicesResponse<string>(response.Result.trackedActivityGuid, GALDALINServicesResponse.Source.Server);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<string>> CreateRoutineActivity(ActivityEntry activity, int retryAttemptCount = 0)
        {
            try
            {
                var response = await AuthenticatedMobileService.CreateRoutineActivityAsync(activity).LogGALDALINResponse();
                if (!response.Validate())
                {
                    return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Server, GALDALINResponseExtensions.ConvertFromGALDALINResponseError(response.Error));
                }
                return new GALDALINServicesResponse<string>(response.Result.trackedActivityGuid, GALDALINServicesResponse.Source.Server);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<bool>> DeleteActivity(TrackedActivity activity, bool isActivityUpdate)
        {
            try
            {
                var response = await AuthenticatedMobileService.DeleteActivityAsync(activity.TrackedActivityGUID, isActivityUpdate).LogGALDALINResponse();
                if (!response.Validate())
                {
                    // A failed delete returns false alongside the error, so callers can branch on
                    // the result without checking the error.
                    return new GALDALINServicesResponse<bool>(false, GALDALINServicesResponse.Source.Server, GALDALINResponseExtensions.ConvertFromGALDALINResponseError(response.Error));
                }

                return new GALDALINServicesResponse<bool>(true, GALDALINServicesResponse.Source.Server);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<bool>(false, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<string>> UpdateActivity(TrackedActivity activity)
        {
            try
            {
                var response = await AuthenticatedMobileService.UpdateActivityAsync(activity).LogGALDALINResponse();
                if (!response.Validate())
                {
                    return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Server, GALDALINResponseExtensions.ConvertFromGALDALINResponseError(response.Error));
                }
                return new GALDALINServicesResponse<string>(response.Result.trackedActivityGuid, GALDALINServicesResponse.Source.Server); 
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<List<Sport>>> GetSportsDefinitions()
        {
            try
            {
                var cacheResponse = await Dependencies.Caching.Get(Constants.Caching.KeyForSportsDefinitions,
                    async () =>
                    {
                        var response = await AuthenticatedMobileService.GetSportDefinitionsAsyncWithCachedHttpCall().LogGALDALINResponse();
                        if (!response.Validate())
                            throw new Exception("GetSportsDefinitions response validation failed.");
                        // Sports are filtered before caching, so the cached list is always the
                        // filtered one.
                        response.Result = response.Result.FilterSportsDefinitions();
                        return response.Result;
                    },
                    TimeSpan.FromDays(AppConfiguration.Current.Get(x => x.Settings.SportsDefinitionsCachingLifespanInDays)),
                    CacheRetrievalMode.ReturnCacheElseFresh,
                    CacheSaveMode.Save);

                if (cacheResponse.ResponseStatus != CachingResponse.Status.Error)
                {
                    return new GALDALINServicesResponse<List<Sport>>(cacheResponse.Data, cacheResponse.ResponseStatus.ConvertSourceEnum());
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

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<List<ExerciseVideo>>> GetExerciseVideos(bool isNeedForceUpdate = false)
        {
            try
            {
                var cacheResponse = await Dependencies.Caching.Get(Constants.Caching.KeyForExerciseVideos,
                    async () =>
                    {
                        var response = await AuthenticatedMobileService.GetExerciseVideosAsync();
                        if (!response.Validate())
                            throw new Exception("GetExerciseVideos response validation failed.");
                        return response.Result.WrappedContentData;
                    },
                    TimeSpan.FromHours(AppConfiguration.Current.Get(x => x.Settings.ExerciseVideosCachingLifespanInHours)),
                    isNeedForceUpdate ? CacheRetrievalMode.ReturnFreshCacheElseForceUpdate : CacheRetrievalMode.ReturnCacheElseFresh,
                    CacheSaveMode.Save);

                if (cacheResponse.ResponseStatus != CachingResponse.Status.Error)
                {
                    return new GALDALINServicesResponse<List<ExerciseVideo>>(cacheResponse.Data, cacheResponse.ResponseStatus.ConvertSourceEnum());
                }

                Logger.Current.Error(cacheResponse.Error);
                Analytics.Current.TrackException(cacheResponse.Error);
                return new GALDALINServicesResponse<List<ExerciseVideo>>(null, GALDALINServicesResponse.Source.Unknown, cacheResponse.Error);
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<List<ExerciseVideo>>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<ExerciseVideo>> GetExerciseVideo(string galdalinWorkoutID, bool extended = false) =>
            (await this.GetExerciseVideos()).Convert<ExerciseVideo>(exerciseVideos => exerciseVideos.Find(ev => ev.GaldalinWorkoutID == galdalinWorkoutID));

        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<MemberProfile>> GetProfile(bool fromCacheOnly)
        {
            try
            {
                try
                {
                    // Cache-only reads skip the server entirely and never report an error status
                    // for a missing profile, just a null result.
                    if (fromCacheOnly)
                    {
                        var profileFromCache = TryLoadProfileFromCache();
                        return new GALDALINServicesResponse<MemberProfile>(profileFromCache.Result, profileFromCache.ResponseSource);
                    }

                    var cacheResponse = await Dependencies.Caching.Get(Constants.Caching.KeyForMemberProfile,
                        async () =>
                        {
                            var response = await AuthenticatedMobileService.GetProfileAsync();
                            if (!response.Validate())
                                throw new Exception("GetProfile response validation failed.");
                            return response.Result;
                        },
                        TimeSpan.FromDays(AppConfiguration.Current.Get(x => x.Settings.MemberProfileCachingLifespanInDays)),
                        CacheRetrievalMode.ReturnCacheElseFresh,
                        CacheSaveMode.Save);

                    if (cacheResponse.ResponseStatus != CachingResponse.Status.Error)
                    {
                        return new GALDALINServicesResponse<MemberProfile>(cacheResponse.Data, cacheResponse.ResponseStatus.ConvertSourceEnum());
                    }

                    Logger.Current.Error(cacheResponse.Error);
                    Analytics.Current.TrackException(cacheResponse.Error);
                    return new GALDALINServicesResponse<MemberProfile>(null, GALDALINServicesResponse.Source.Unknown, cacheResponse.Error);
                }
                catch (Exception exc)
                {
                    Logger.Current.Error(exc);
                    Analytics.Current.TrackException(exc);
                    return new GALDALINServicesResponse<MemberProfile>(null, GALDALINServicesResponse.Source.Unknown, exc);
                }
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return new GALDALINServicesResponse<MemberProfile>(null, GALDALINServicesResponse.Source.Unknown, exc);
            }
        }

        public bool UserFitnessProfileIsSetUp
        {
            get
            {
                GALDALINServicesResponse<MemberProfile> response = TryLoadProfileFromCache();
                // True whenever any profile is cached locally; it does not inspect the profile's
                // contents.
                return response.Result != null;
            }
        }

        public GALDALINServicesResponse<MemberProfile> TryLoadProfileFromCache()
        {
            try
            {
                // The first cached profile is taken as the member's profile.
                MemberProfile profile = ProfileCachingService.GetProfiles().FirstOrDefault();
                return new GALDALINServicesResponse<MemberProfile>(profile, GALDALINServicesResponse.Source.Cache);
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
                Logger.Current.Error(ex);
                // Failures are still reported as coming from the cache, with a null profile.
                return new GALDALINServicesResponse<MemberProfile>(null, GALDALINServicesResponse.Source.Cache, ex);
            }
        }

        public async Task<Xamarin.Forms.ImageSource> GetProfilePhoto()
        {
            // The photo comes only from the cached profile and never triggers a server call; null
            // means no cached profile or no photo.
            GALDALINServicesResponse<MemberProfile> memberProfileResponse = await this.GetProfile(true);
            MemberProfile memberProfile = memberProfileResponse.Result;
            if (memberProfile != null)
            {
                ImageSource profilePhoto = memberProfile.GetProfilePhotoImageSource();
                if (profilePhoto != null)
                {
                    return profilePhoto;
                }
            }
            return null;
        }

        [MethodCallInterceptor]
        public async Task UpdateProfile(double? height, double? weight, MemberProfile.FitnessExperiences? fitnessExperience, MemberProfile.FitnessGoals? fitnessGoal,
            MemberProfile.WeightUnits weightUnit = MemberProfile.WeightUnits.KILOGRAMS,
            MemberProfile.HeightUnits heightUnit = MemberProfile.HeightUnits.Centimeters,
            byte[] profilePicture = null)
        {
            try
            {
                BffProfile bffProfile = new BffProfile(height, weight, fitnessExperience, profilePicture, null, null, fitnessGoal, weightUnit, heightUnit);
                // CreateProfileAsync logs and swallows its own errors, so the cache clear and
                // change event still run when the server call fails.
                await CreateProfileAsync(bffProfile);
                // Cached predefined workouts are dropped after a profile change so the next lookup
                // fetches them again, presumably because their content depends on the profile.
                await ClearPredefinedWorkouts();

                // The change event is raised on a background task from the profile cache; with no
                // subscribers ProfileDataChanged is null and the invocation throws inside that
                // task, unseen by this method.
                Task.Run(() =>
                {
                    MemberProfile memberProfile = ProfileCachingService.GetProfiles().FirstOrDefault();
                    ProfileDataChanged(this, memberProfile);
                });

            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                throw;
            }
        }

        private async Task CreateProfileAsync(BffProfile bffProfile)
        {
            try
            {
                var response = await AuthenticatedMobileService.CreateProfileAsync(bffProfile).LogGALDALINResponse();
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
            }
        }

        public bool UserHasAlreadyBeenPresentedProfileWizard(string userId, bool logThisUser = true)
        {
            // The flag is stored per user id, so each account on the device gets the wizard once;
            // a null user id concatenates as empty and shares one key among such callers.
            string key = "ProfileWizardPresented_" + userId;
            // The value is read before the write below is queued, so the first call for a user
            // returns the stored default and later calls return true.
            var result = KVPStore.GetValue<bool>(key);
            if (logThisUser)
                Task.Run(() => KVPStore.SetValueAsync(key, true));
            return result;
        }
    }
}
