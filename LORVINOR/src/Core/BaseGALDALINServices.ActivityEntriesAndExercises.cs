/*
 * Creates, deletes and replaces activity entries on a remote mobile service, and reads the sports
 * and exercise-video catalogues through a cache. The create and delete calls go through
 * AuthenticatedMobileService and log the response. They then raise ActivityDataChanged so
 * listeners can react. UpdateActivity is a delete followed by a create: it turns off the events of
 * both steps and raises one Update event of its own. Catalogue reads hand a fetch delegate to
 * Dependencies.Caching.Get, which decides whether the service is called at all. Errors inside each
 * try block are logged, tracked in analytics and returned in a GALDALINServicesResponse instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Models;
using LORVINOR.Models.DTO;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
	public abstract partial class BaseGALDALINServices : IPFX
	{
		/// <summary>
		/// Create an activity.
		/// Signals to the app that a new activity has been created, unless this is part of an update.
		/// </summary>
		/// <param name="activity">Activity.</param>
		public async Task<GALDALINServicesResponse<string>> CreateActivity(ActivityEntry activity, bool isActivityUpdate = false)
		{
			// The request is built before the try block, so an exception from ConvertFrom goes to
			// the caller instead of being returned.
			var request = new CreateActivityRequest();
			request.ConvertFrom(activity);

			try
			{
				GALDALINResponse<ActivityCreatedResponse> response =
					(await AuthenticatedMobileService
						.CreateActivityAsync(request))
						.LogGALDALINResponse();

				// An empty id becomes null, so callers only need to test for null.
				var newID = string.IsNullOrEmpty(response?.Result.GaldalinActivityId) ? null : response.Result.GaldalinActivityId;

				// UpdateActivity passes true here so that listeners get its single Update event
				// instead of an Add.
				if (!isActivityUpdate)
				{
					// The Add event is raised even when no id came back, in which case newID is
					// null.
					ActivityDataChanged?.Invoke(this, new ActivityUpdatedEventArgs(null, newID, activity.Date, ActivityUpdateType.Add));
				}

				return new GALDALINServicesResponse<string>(newID, GALDALINServicesResponse.Source.Unknown, null);
			}
			catch (Exception err)
			{
				Logger.Current.Error(err);
				Analytics.Current.TrackException(err);
				return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Unknown, err);
			}
		}

		/// <summary>
		/// Create a routine activity, which is an activity from a routine.
		/// Signals to the app that a new activity has been created. On a server failure the
		/// request is registered for an automatic retry.
		/// </summary>
		/// <param name="activity">Activity.</param>
		public async Task<GALDALINServicesResponse<string>> CreateRoutineActivity(ActivityEntry activity, bool isActivityUpdate = false, int retryAttemptCount = 0)
		{
			var request = new CreateActivityRequest();
			request.ConvertFrom(activity);

			try
			{
				GALDALINResponse<ActivityCreatedResponse> response =
					(await AuthenticatedMobileService
						.CreateActivityAsync(request))
						.LogGALDALINResponse();

				var newID = string.IsNullOrEmpty(response?.Result.GaldalinActivityId) ? null : response.Result.GaldalinActivityId;

				// This event is raised whatever isActivityUpdate holds.
				ActivityDataChanged?.Invoke(
					this,
					new ActivityUpdatedEventArgs(null, newID, activity.Date, ActivityUpdateType.Add)
				);

				return new GALDALINServicesResponse<string>(newID, GALDALINServicesResponse.Source.Unknown, null);
			}
			catch (Exception err)
			{
				string userFriendlyMessage = null;
				// A retry is queued only for server-side failures: a GALDALINException with a server
				// error status, or a transport-level HttpRequestException. Other errors, such as
				// client errors, are only logged and returned.
				if (err is GALDALINException galdalinErr
					? galdalinErr.IsServerErrorStatusCode()
					: err is HttpRequestException
				)
				{
					// The attempt count is stored with the activity, so the retry path can tell
					// how many times this activity has been tried.
					var retryParams = new GALDALINRequestRetryParams(activity, retryAttemptCount);
					Dependencies.FailedRequestManager.RegisterRequestForRetry(nameof(CreateRoutineActivity), retryParams);

					// This message is set only on the retry path; for any other error it stays
					// null.
					userFriendlyMessage = "We were unable to save your activity, but don't worry, we'll automatically try again. Check back soon!";
				}

				Logger.Current.Error(err);
				Analytics.Current.TrackException(err);
				return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Unknown, err, userFriendlyMessage);
			}
		}

		public async Task<GALDALINServicesResponse<bool>> DeleteActivity(TrackedActivity activity, bool isActivityUpdate = false)
		{
			try
			{
				GALDALINResponse r =
					await AuthenticatedMobileService
						.DeleteActivityAsync(activity.GaldalinActivityId);

				// Only 204 NoContent counts as success. Any other status returned without an
				// exception, including other 2xx codes, gives false.
				var bool_result = r.StatusCode == (int)HttpStatusCode.NoContent;

				if (!isActivityUpdate && bool_result)
				{
					// A Delete event carries the old id and a null new id, the reverse of an Add
					// event.
					ActivityDataChanged?.Invoke(this, new ActivityUpdatedEventArgs(activity.GaldalinActivityId, null, activity.Date, ActivityUpdateType.Delete));
				}

				return new GALDALINServicesResponse<bool>(bool_result, GALDALINServicesResponse.Source.Service, null);
			}
			catch (Exception err)
			{
				Logger.Current.Error(err);
				Analytics.Current.TrackException(err);
				return new GALDALINServicesResponse<bool>(false, GALDALINServicesResponse.Source.Unknown, err);
			}
		}

		public async Task<GALDALINServicesResponse<string>> UpdateActivity(TrackedActivity activity)
		{
			try
			{
				// The delete passes true so that it raises no Delete event of its own.
				var deleteOldResult = await DeleteActivity(activity, true);

				if (deleteOldResult.Result)
				{
					// The entry is rebuilt from the tracked activity. The date is converted to
					// UTC, ID is taken from the sport, and null calories become 0.
					var newActivity = new ActivityEntry
					{
						ActivityType = activity.Type,
						Date = activity.Date.ToUniversalTime(),
						Duration = activity.Duration,
						ID = activity.Sport.SportID,
						IntensityLevel = activity.IntensityLevel,
						Calories = activity.CaloriesBurned.GetValueOrDefault(),
						Notes = activity.Notes
					};

					// The create also passes true, so its Add event is skipped. The Update event
					// below is raised even if this returns a null id after the old entry has
					// already been deleted.
					var newActivityResult = await CreateActivity(newActivity, true);

					ActivityDataChanged?.Invoke(
						this,
						new ActivityUpdatedEventArgs(activity.GaldalinActivityId, newActivityResult.Result, activity.Date, ActivityUpdateType.Update)
					);

					return newActivityResult;
				}
				else
				{
					// If the delete fails, nothing is created, no event is raised and the error is
					// null.
					return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Unknown, null);
				}
			}
			catch (Exception err)
			{
				Logger.Current.Error(err);
				Analytics.Current.TrackException(err);
				return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Unknown, err);
			}
		}

		public async Task<GALDALINServicesResponse<List<Sport>>> GetSports()
		{
			try
			{
				// The delegate calls the service only when the cache cannot serve the key. Its
				// lifespan is SportsCachingLifespanInMinutes from configuration.
				var response = await Dependencies.Caching.Get(
					MonkeyCacheCaching.GetCacheKey(sportsCacheKeyPrefix, typeof(Sport), 1),
					async () => (await AuthenticatedMobileService.GetSportsWorkoutsAsync(null).LogGALDALINResponse()).Result.Convert(),
					TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.SportsCachingLifespanInMinutes)),
					CacheRetrievalMode.UseCache,
					CacheSaveMode.Save
				);

				// Every status other than Error counts as success. ConvertSourceEnum maps the
				// cache status to the response source.
				if (response.ResponseStatus != CachingResponse.Status.Error)
				{
					return new GALDALINServicesResponse<List<Sport>>(
						response.Data,
						GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus));
				}
				else
				{
					// The cache reports this failure through response.Error instead of throwing,
					// so it is logged here as well as in the catch block.
					Logger.Current.Error(response.Error);
					Analytics.Current.TrackException(response.Error);
					return new GALDALINServicesResponse<List<Sport>>(null, GALDALINServicesResponse.Source.Unknown, response.Error);
				}
			}
			catch (Exception err)
			{
				Logger.Current.Error(err);
				Analytics.Current.TrackException(err);
				return new GALDALINServicesResponse<List<Sport>>(null, GALDALINServicesResponse.Source.Unknown, err);
			}
		}

		public async Task<GALDALINServicesResponse<List<ExerciseVideo>>> GetExerciseVideos(bool isNeedForceUpdate = false)
		{
			try
			{
				// When isNeedForceUpdate is true, ForceRefresh skips any cached list and fetches
				// again.
				var response = await Dependencies.Caching.Get(
					MonkeyCacheCaching.GetCacheKey(exerciseVideosCacheKeyPrefix, typeof(ExerciseVideo), 1),
					async () =>
					{
						var response = (await AuthenticatedMobileService.GetExercisesAsync()).LogGALDALINResponse();

						// An invalid response is rejected before Convert runs, so the failure
						// reaches either the cache's Error status or the outer catch.
						if (!response.Validate())
							throw new Exception("GetExercises response validation failed.");

						return response.Result.Convert(ThumbnailDescription, StreamingDescription);
					},
					TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ExerciseVideosCachingLifespanInMinutes)),
					isNeedForceUpdate ? CacheRetrievalMode.ForceRefresh : CacheRetrievalMode.UseCache,
					CacheSaveMode.Save
					);

				if (response.ResponseStatus != CachingResponse.Status.Error)
				{
					return new GALDALINServicesResponse<List<ExerciseVideo>>(
						response.Data,
						GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus));
				}
				else
				{
					Logger.Current.Error(response.Error);
					Analytics.Current.TrackException(response.Error);
					return new GALDALINServicesResponse<List<ExerciseVideo>>(null, GALDALINServicesResponse.Source.Unknown, response.Error);
				}
			}
			catch (Exception err)
			{
				Logger.Current.Error(err);
				Analytics.Current.TrackException(err);
				return new GALDALINServicesResponse<List<ExerciseVideo>>(null, GALDALINServicesResponse.Source.Unknown, err);
			}
		}

		public async Task<GALDALINServicesResponse<ExerciseVideo>> GetExerciseVideo(bool extended, string galdalinWorkoutID)
		{
			// Each workout gets its own cache entry. For example, id 42 gives the key prefix +
			// "&workoutVideo=42". The extended flag is not part of the key, so extended and
			// non-extended requests for the same id share one entry.
			var finalCacheKey = exerciseVideosCacheKeyPrefix;
			finalCacheKey += "&workoutVideo=" + galdalinWorkoutID;

			try
			{
				var response = await Dependencies.Caching.Get(
					MonkeyCacheCaching.GetCacheKey(finalCacheKey, typeof(ExerciseVideo), 1),
					async () =>
					{
						var response =
							(await AuthenticatedMobileService
								.GetExerciseByIdAsync(extended, galdalinWorkoutID))
								.LogGALDALINResponse();

						if (!response.Validate())
						{
							throw new Exception("GetExercise response validation failed.");
						}

						return response.Result.Convert(ThumbnailDescription, StreamingDescription);
					},
					TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ExerciseVideosCachingLifespanInMinutes)),
					CacheRetrievalMode.UseCache,
					CacheSaveMode.Save
				);

				if (response.ResponseStatus != CachingResponse.Status.Error)
				{
					return new GALDALINServicesResponse<ExerciseVideo>(response.Data, GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus));
				}
				else
				{
					Logger.Current.Error(response.Error);
					Analytics.Current.TrackException(response.Error);
					return new GALDALINServicesResponse<ExerciseVideo>(null, GALDALINServicesResponse.Source.Unknown, response.Error);
				}
			}
			catch (Exception err)
			{
				Logger.Current.Error(err);
				Analytics.Current.TrackException(err);
				return new GALDALINServicesResponse<ExerciseVideo>(null, GALDALINServicesResponse.Source.Unknown, err);
			}
		}
	}
}
