/*
 * Converts GALDALIN backend responses (the Bff* types) into app models: predefined routines,
 * sports, tracked activities, exercise videos and member profiles. It also fills a
 * CreateActivityRequest from an app ActivityEntry. Each Validate overload checks for status 200
 * and for the fields that the matching Convert reads, since most Convert methods dereference
 * Result and its collections without their own null checks. The enum helpers near the end
 * translate service enums into app enums, returning null or a None value for anything unmapped.
 * GetThumbnail and GetStreaming pick a media item by description and fall back when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Core.Extensions;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.GALDALIN;
using LORVINOR.Utilities;

namespace LORVINOR.Models.DTO.GALDALIN.ActivitiesService {
	/// <summary>
	/// Contains extension methods for converting from an outside model into an app compatible model
	/// </summary>
	public static class ActivitiesServiceDTOExtensions {
		#region Private Constants
		/// <summary>
		/// GetThumbnail uses this as the location when no image has one. It is a file scheme with
		/// no path. GetStreaming uses string.Empty in the same case.
		/// </summary>
		private static readonly string EmptyFileString = "file://";
		#endregion

		#region Validation Extensions
		/// <summary>
		/// Succeeds only when the status is exactly 200 and Result is present; any other 2xx code
		/// counts as failure.
		/// </summary>
		public static bool Validate(this GALDALINResponse<BffExercise> response) {
			return response.StatusCode == 200 && response.Result != null;
		}

		public static bool Validate(this GALDALINResponse<BffWorkoutDetails> response) {
			return response.StatusCode == 200 && response.Result != null;
		}

		/// <summary>
		/// Only the status is checked here, so a null Result still passes and reaches the
		/// ActivitySummary constructor through Convert.
		/// </summary>
		public static bool Validate(this GALDALINResponse<BffActivitySummaryResponse> summary) {
			return summary.StatusCode == 200;
		}

		/// <summary>
		/// Besides a non-null Result, this requires at least one sport, so an empty Sports list
		/// counts as failure.
		/// </summary>
		public static bool Validate(this GALDALINResponse<BffSportWokoutsResponse> sports) {
			return sports.StatusCode == 200 && sports.Result != null && sports.Result.Sports != null && sports.Result.Sports.Count > 0;
		}

		/// <summary>
		/// Only a null Activities list fails; an empty list passes and converts to an empty result.
		/// </summary>
		public static bool Validate(this GALDALINResponse<BffActivitiesResponse> activities) {
			return activities.StatusCode == 200 && activities.Result != null && activities.Result.Activities != null;
		}
		#endregion

		/// <summary>
		/// Cleans up data by removing empty objects
		/// </summary>
		/// <param name="routine">Routine.</param>
		public static void CleanUpData(this BffWorkoutDetails routine) {
			// Enumerating a ToList copy lets Remove change routine.Sets without invalidating the
			// enumerator; iterating Sets directly would throw once a set was removed.
			foreach (var set in routine.Sets.ToList()) {
				if (!set.Steps.Any())
					routine.Sets.Remove(set);
			}
		}

		/// <summary>
		/// Converts a service workout model into a predefined routine activity.
		/// </summary>
		/// <returns>The converted routine.</returns>
		/// <param name="routine">Service Routine</param>
		public static PredefinedRoutine Convert(this BffWorkoutDetails routine, string thumbnailDescription, string streamingDescription) {
			// Missing durations become zero, a missing visibility window becomes the widest range
			// MinValue to MaxValue, and a missing MET becomes 1. routine.Media is dereferenced by
			// the extension calls, so it must be non-null.
			var pfexRoutine = new PredefinedRoutine {
				GaldalinWorkoutId = routine.GaldalinWorkoutId,
				Name = routine.Name,
				TotalDuration = TimeSpan.FromSeconds(routine.DurationInSeconds ?? 0),
				RestDuration = TimeSpan.FromSeconds(routine.RestDurationInSeconds ?? 0),
				ExcerciseDuration = TimeSpan.FromSeconds(routine.ExerciseDurationInSeconds ?? 0),
				PreviouslyCompleted = PredefinedRoutine.Completion.Unknown,
				ThumbnailURL = routine.Media.GetThumbnail(thumbnailDescription)?.Location,
				LongFormVideoURL = routine.Media.GetStreaming(streamingDescription)?.Location,
				IsFeatured = (routine.Featured ?? false),
				VisibilityStartDate = routine.Visibility?.StartDate ?? DateTime.MinValue,
				VisibilityEndDate = routine.Visibility?.EndDate ?? DateTime.MaxValue,
				PotentialCaloriesBurned = routine.PotentialCaloriesBurned,
				Description = routine.Description,
				MetValue = routine.Met ?? 1d
			};

			// Equipment values with no app counterpart map to null and are dropped. For example,
			// [DUMBBELL, an unmapped value, MAT] becomes [Dumbbell, Mat].
			var equipment = routine.Equipment.Select((singleEquipment) => {
				return ServiceEquipmentToDtoEquipment(singleEquipment);
			}).Where((singleEquipmentValue) => singleEquipmentValue != null).Select((singleEquipmentValue) => singleEquipmentValue.Value);
			pfexRoutine.Equipment = equipment.ToList();

			// The four known service areas map one-to-one, and any other value, including a
			// default enum value, becomes Unknown.
			switch (routine.BodyArea) {
				case MobileService.BodyArea.CORE:
					pfexRoutine.RoutineBodyArea = Models.BodyArea.Core;
					break;
				case MobileService.BodyArea.FULL_BODY:
					pfexRoutine.RoutineBodyArea = Models.BodyArea.FullBody;
					break;
				case MobileService.BodyArea.LOWER_BODY:
					pfexRoutine.RoutineBodyArea = Models.BodyArea.LowerBody;
					break;
				case MobileService.BodyArea.UPPER_BODY:
					pfexRoutine.RoutineBodyArea = Models.BodyArea.UpperBody;
					break;
				default:
					pfexRoutine.RoutineBodyArea = Models.BodyArea.Unknown;
					break;
			}

			var fitnessGoals = new List<MemberProfile.FitnessGoals>();
			// Unmapped goals are skipped rather than stored as a placeholder, so the list can be
			// shorter than the service list or empty.
			foreach (var fitnessGoalSingle in routine.FitnessGoals) {
				switch (fitnessGoalSingle) {
					case FitnessGoal.BUILD_MUSCLE:
						fitnessGoals.Add(MemberProfile.FitnessGoals.IncreaseStrength);
						break;
					case FitnessGoal.IMPROVE_ENDURANCE:
						fitnessGoals.Add(MemberProfile.FitnessGoals.BoostEndurance);
						break;
					case FitnessGoal.IMPROVE_FLEXIBILITY:
						fitnessGoals.Add(MemberProfile.FitnessGoals.ImproveFlexibility);
						break;
					case FitnessGoal.LOSE_WEIGHT:
						fitnessGoals.Add(MemberProfile.FitnessGoals.LoseWeight);
						break;
					case FitnessGoal.STAY_ACTIVE:
						fitnessGoals.Add(MemberProfile.FitnessGoals.StayActive);
						break;
					default:
						break;
				}
			}
			pfexRoutine.FitnessGoals = fitnessGoals;
			// This reads ExperienceLevel.Value, so the routine must carry an experience level for
			// the conversion to succeed.
			pfexRoutine.DifficultyLevel = ServiceExperienceLevelToDtoExperienceLevel(
				routine.ExperienceLevel.Value
			);

			pfexRoutine.FitnessGoals = fitnessGoals;

			// Seconds of rest used both when the service sends no rest value and when it sends
			// zero.
			var defaultRestTime = 5;
			var circuits = new List<PredefinedCircuit>();
			foreach (var set in routine.Sets) {
				// Circuit rest and set rest both come from the one RestDurationInSeconds on the
				// set, and a missing Repetitions gives zero sets.
				var circuit = new PredefinedCircuit {
					NumberOfSets = set.Repetitions ?? 0,
					CircuitRestTime = set.RestDurationInSeconds ?? defaultRestTime,
					SetRestTime = set.RestDurationInSeconds ?? defaultRestTime
				};

				// The ?? above only covers null, so an explicit 0 is replaced here. Null gives 5,
				// 0 gives 5 and 30 stays 30.
				if (circuit.CircuitRestTime == 0) {
					circuit.CircuitRestTime = defaultRestTime;
				}

				if (circuit.SetRestTime == 0) {
					circuit.SetRestTime = defaultRestTime;
				}

				var exercises = new List<PredefinedExcercise>();
				foreach (var stepSingle in set.Steps) {
					// Each step's Media is dereferenced by the extension calls, so every step must
					// carry media.
					var exercise = new PredefinedExcercise() {
						Name = stepSingle.Name,
						ThumbnailURL = stepSingle.Media.GetThumbnail(thumbnailDescription)?.Location,
						VideoURL = stepSingle.Media.GetStreaming(streamingDescription)?.Location,
						TotalSeconds = stepSingle.ExerciseDurationInSeconds ?? 0,
						RestTime = stepSingle.RestDurationInSeconds ?? defaultRestTime,
						GaldalinExerciseId = stepSingle.GaldalinExerciseId,
					};

					// Applies the same zero-to-default rule to each exercise, so no exercise ends
					// up with zero rest.
					if (exercise.RestTime == 0) {
						exercise.RestTime = defaultRestTime;
					}

					exercises.Add(exercise);
				}

				circuit.Excercises = exercises;
				// The set's Label becomes the circuit name shown with its exercises.
				circuit.Name = set.Label;

				circuits.Add(circuit);
			}


			pfexRoutine.Circuits = circuits;
			return pfexRoutine;
		}

		public static ActivitySummary Convert(this GALDALINResponse<BffActivitySummaryResponse> summary) {
			// Result is passed as is, with no null check; the summary Validate does not ensure it
			// is present.
			return new ActivitySummary(summary.Result);
		}

		/// <summary>
		/// Converts each service sport into a Sport. A null Places becomes an empty list, while
		/// IntensityLevels is iterated without a null check.
		/// </summary>
		public static List<Sport> Convert(this BffSportWokoutsResponse sports) {
			var galdalinSports = new List<Sport>();
			foreach (var serviceSport in sports.Sports) {
				var sportNew = new Sport {
					SportID = serviceSport.GaldalinWorkoutId,
					Name = serviceSport.Name,
					IntensityLevels = new System.Collections.ObjectModel.ObservableCollection<IntensityLevel>(),
					AddVisible = serviceSport.Visible ?? false,
					Places = serviceSport.Places?.ToList() ??
					new List<WorkoutPlace>()
				};
				foreach (var intensityLevel in serviceSport.IntensityLevels) {
					sportNew.IntensityLevels.Add(new IntensityLevel() {
						// a named level with its MET: the MET form the activity pages show by name
						Unit = ActivityModelExtension.IntensityUnits.MET,
						Name = intensityLevel.Name,
						Met = intensityLevel.Met ?? -1
					});
				}

				galdalinSports.Add(sportNew);
			}
			return galdalinSports;
		}

		/// <summary>
		/// Writes into an existing request instead of creating one, so fields not set here keep
		/// their previous values.
		/// </summary>
		public static void ConvertFrom(this CreateActivityRequest request, ActivityEntry activity) {
			// Sent in UTC. The activity list conversion below turns service dates back into local
			// time.
			request.Date = activity.Date.ToUniversalTime();
			request.IntensityLevel = activity.IntensityLevel;
			request.GaldalinWorkoutId = activity.ID;
			// The cast truncates toward zero, so 90.9 seconds is sent as 90.
			request.DurationInSeconds = (int)activity.Duration.TotalSeconds;
			request.Notes = activity.Notes;
			// Calories are only copied when positive, so zero or negative calories leave
			// CaloriesBurned untouched.
			if (activity.Calories > 0)
				request.CaloriesBurned = activity.Calories;
			request.Category = activity.Category;

			switch (activity.ActivityType) {
				case ActivityModelExtension.ActivityTypes.Sport:
					request.Type = MobileService.ActivityType.SPORT;
					break;
				case ActivityModelExtension.ActivityTypes.Routine:
					request.Type = MobileService.ActivityType.ROUTINE;
					// Only routines carry the separate RoutineDuration. An unknown type asserts
					// and leaves request.Type as it was.
					request.Duration = activity.RoutineDuration;
					break;
				default:
					PFAssert.Fail("Enumeration not accounted for in conversion");
					break;
			}
		}

		/// <summary>
		/// Builds one TrackedActivity per service activity and links it to a sport or routine from
		/// the supplied lists by GaldalinWorkoutId. When nothing matches, Sport or Routine stays
		/// null.
		/// </summary>
		public static List<TrackedActivity> Convert(this BffActivitiesResponse response, List<Sport> sports, List<PredefinedRoutine> routines) {
			var trackedActivities = new List<TrackedActivity>();

			foreach (var serviceActivity in response.Activities) {
				var newTrackedActivity = new TrackedActivity();
				newTrackedActivity.GaldalinActivityId = serviceActivity.GaldalinActivityId;
				newTrackedActivity.GaldalinWorkoutId = serviceActivity.GaldalinWorkoutId;
				newTrackedActivity.Name = serviceActivity.Name;
				// Service dates become local time, and a missing date becomes DateTime.MinValue.
				newTrackedActivity.Date = serviceActivity.ActivityDate?.ToLocalTime() ?? DateTime.MinValue;
				newTrackedActivity.CaloriesBurned = serviceActivity.CaloriesBurned;
				newTrackedActivity.Duration = TimeSpan.FromSeconds(serviceActivity.DurationInSeconds ?? 0);
				newTrackedActivity.IntensityLevel = serviceActivity.IntensityLevel;
				// Any non-null source counts as external, including sources that the next line
				// maps to WearableKey.None.
				newTrackedActivity.IsExternalSource = serviceActivity.SourceApp != null;
				newTrackedActivity.SourceAppId = serviceActivity.SourceAppId;
				newTrackedActivity.Editable = serviceActivity.Editable ?? false;
				newTrackedActivity.Removable = serviceActivity.Removable ?? false;
				newTrackedActivity.Notes = serviceActivity.Notes;
				// HK maps to AppleHealth and FITBIT maps to Fitbit; every other source, and a null
				// source, gives None.
				newTrackedActivity.SourceApp = serviceActivity.SourceApp == DataSourceType.HK ? WearableKey.AppleHealth : (serviceActivity.SourceApp == DataSourceType.FITBIT ? WearableKey.Fitbit : WearableKey.None);
				// DistanceTraveled itself is dereferenced and must be non-null. A null unit
				// quietly gives None, while an unrecognised unit gives None and also asserts.
				if (serviceActivity.DistanceTraveled.Unit == null) {
					newTrackedActivity.DistanceTraveledUnit = ActivityModelExtension.DistanceUnit.None;
				} else if (serviceActivity.DistanceTraveled.Unit == DistanceUnit.MILES) {
					newTrackedActivity.DistanceTraveledUnit = ActivityModelExtension.DistanceUnit.Miles;
				} else if (serviceActivity.DistanceTraveled.Unit == DistanceUnit.KILOMETERS) {
					newTrackedActivity.DistanceTraveledUnit = ActivityModelExtension.DistanceUnit.Kilometers;
				} else {
					newTrackedActivity.DistanceTraveledUnit = ActivityModelExtension.DistanceUnit.None;
					PFAssert.Fail("Distance unit not accounted for");
				}
				// With no distance value, DistanceTraveled keeps the default set by
				// TrackedActivity.
				if (serviceActivity.DistanceTraveled.Value != null) {
					newTrackedActivity.DistanceTraveled = serviceActivity.DistanceTraveled.Value.Value;
				}

				if (serviceActivity.Type == null) {
					newTrackedActivity.Type = ActivityModelExtension.ActivityTypes.None;
				} else if (serviceActivity.Type == ActivityType.SPORT) {
					newTrackedActivity.Type = ActivityModelExtension.ActivityTypes.Sport;
					// The first sport whose SportID equals the workout id wins. A missing match
					// leaves Sport null rather than failing.
					newTrackedActivity.Sport = sports.FirstOrDefault((s) => s.SportID.Equals(newTrackedActivity.GaldalinWorkoutId));
				} else if (serviceActivity.Type == ActivityType.ROUTINE) {
					newTrackedActivity.Type = ActivityModelExtension.ActivityTypes.Routine;
					// Routines are matched the same way, first match by GaldalinWorkoutId.
					newTrackedActivity.Routine = routines.FirstOrDefault((s) => s.GaldalinWorkoutId.Equals(newTrackedActivity.GaldalinWorkoutId));
				} else {
					newTrackedActivity.Type = ActivityModelExtension.ActivityTypes.None;
					PFAssert.Fail("Activity type not accounted for");
				}

				trackedActivities.Add(newTrackedActivity);
			}

			return trackedActivities;
		}

		/// <summary>
		/// Each exercise is converted with the same description pair, and the service order is
		/// kept.
		/// </summary>
		public static List<ExerciseVideo> Convert(this BffExercises galdalinResponse, string thumbnailDescription, string streamingDescription) {
			return galdalinResponse.Exercises.AsNotNull().Select(e => e.Convert(thumbnailDescription, streamingDescription)).ToList();
		}

		public static ExerciseVideo Convert(this BffExercise exercise, string thumbnailDescription, string streamingDescription) {
			// Attributes and Tips start empty so later steps can add to them, and the exercise id
			// is stored as a string.
			var newExercise = new ExerciseVideo() {
				Title = exercise.Name,
				Description = exercise.Description,
				Attributes = new HashSet<ExerciseVideoAttribute>(),
				GaldalinExerciseId = exercise.GaldalinExerciseId.ToString(),
				Tips = new List<string>(),
			};

			// Tips are copied only when present and non-empty; otherwise the empty list from above
			// stays.
			if (exercise.Tips != null && exercise.Tips.Count > 0)
				newExercise.Tips = exercise.Tips.ToList();

			// Unlike the routine conversion, media is optional here; without it the thumbnail and
			// video URLs stay unset.
			if (exercise.Media != null) {
				newExercise.ThumbnailUrl = exercise.Media.GetThumbnail(thumbnailDescription)?.Location;
				newExercise.VideoURL = exercise.Media.GetStreaming(streamingDescription)?.Location;
			}

			if (exercise.Equipment != null) {
				// Unmapped equipment converts to null, and then no attribute is added.
				var equipment = ServiceEquipmentToDtoEquipment((MobileService.Equipment)exercise.Equipment);
				if (equipment != null) {
					newExercise.Attributes.Add(new ExerciseVideoAttribute((ActivityModelExtension.Equipment)equipment));
				}

			}

			// Experience level is added as an attribute only when the service sends one.
			if (exercise.ExperienceLevel != null) {
				newExercise.Attributes.Add(new ExerciseVideoAttribute(
					ServiceExperienceLevelToDtoExperienceLevel((MobileService.ExperienceLevel)exercise.ExperienceLevel)
				));
			}

			// Body parts that ServiceBodyPartToDtoBodyPart cannot map assert there and are skipped
			// here.
			foreach (var bodyPart in exercise.BodyParts.AsNotNull()) {
				var convertedBodyPart = ServiceBodyPartToDtoBodyPart(bodyPart);
				if (convertedBodyPart != null) {
					newExercise.Attributes.Add(new ExerciseVideoAttribute((ActivityModelExtension.BodyPart)convertedBodyPart));
				}
			}

			return newExercise;
		}

		/// <summary>
		/// Height and weight values are cast to double?, and each unit is read only when its
		/// measurement exists; otherwise the unit is None.
		/// </summary>
		public static MemberProfile Convert(this BffProfile bffProfile) {
			return new MemberProfile {
				Height = (double?)bffProfile.Height?.Value,
				Weight = (double?)bffProfile.Weight?.Value,
				FitnessGoal = bffProfile.FitnessGoal.ToRealmFitnessGoal(),
				FitnessExperience = bffProfile.ExperienceLevel.ToRealmFitnessExperienceLevel(),
				WeightUnit = bffProfile.Weight != null ? bffProfile.Weight.Unit.ToRealmWeightUnit() : MemberProfile.WeightUnits.None,
				HeightUnit = bffProfile.Height != null ? bffProfile.Height.Unit.ToRealmHeightUnit() : MemberProfile.HeightUnits.None,
			};
		}

		#region Conversion Helpers
		/// <summary>
		/// Maps one-to-one by name. Unlisted values return null without asserting, and callers drop
		/// them.
		/// </summary>
		public static ActivityModelExtension.Equipment? ServiceEquipmentToDtoEquipment(this Equipment equipment) {
			switch (equipment) {
				case Equipment.BATTLE_ROPE:
					return ActivityModelExtension.Equipment.BattleRope;
				case Equipment.BODYWEIGHT:
					return ActivityModelExtension.Equipment.Bodyweight;
				case Equipment.BOSU_BALL:
					return ActivityModelExtension.Equipment.BosuBall;
				case Equipment.DUMBBELL:
					return ActivityModelExtension.Equipment.Dumbbell;
				case Equipment.KETTLEBELL:
					return ActivityModelExtension.Equipment.Kettlebell;
				case Equipment.MAT:
					return ActivityModelExtension.Equipment.Mat;
				case Equipment.MEDICINE_BALL:
					return ActivityModelExtension.Equipment.MedicineBall;
				case Equipment.RESISTANCE_BAND:
					return ActivityModelExtension.Equipment.ResistanceBand;
				case Equipment.STABILITY_BALL:
					return ActivityModelExtension.Equipment.StabilityBall;
				case Equipment.STRENGTH_BAND:
					return ActivityModelExtension.Equipment.StrengthBand;
				case Equipment.TRX:
					return ActivityModelExtension.Equipment.TRX;
				case Equipment.CABLE:
					return ActivityModelExtension.Equipment.Cable;
				case Equipment.DIP_BAR:
					return ActivityModelExtension.Equipment.DipBar;
				case Equipment.MACHINE:
					return ActivityModelExtension.Equipment.Machine;
				case Equipment.PULLUP_BAR:
					return ActivityModelExtension.Equipment.PullupBar;
				case Equipment.ROPE_PULL:
					return ActivityModelExtension.Equipment.RopePull;
				case Equipment.STEP:
					return ActivityModelExtension.Equipment.Step;
				case Equipment.STEP_PLATFORM:
					return ActivityModelExtension.Equipment.StepPlatform;
				case Equipment.BIKE:
					return ActivityModelExtension.Equipment.Bike;
				case Equipment.ELLIPTICAL:
					return ActivityModelExtension.Equipment.Elliptical;
				case Equipment.TREADMILL:
					return ActivityModelExtension.Equipment.Treadmill;
				default:
					return null;
			}
		}

		/// <summary>
		/// Unmapped levels, including any future service values, fall back to None instead of
		/// failing.
		/// </summary>
		public static MemberProfile.FitnessExperiences ServiceExperienceLevelToDtoExperienceLevel(this ExperienceLevel experienceLevel) {
			switch (experienceLevel) {
				case ExperienceLevel.BEGINNER:
					return MemberProfile.FitnessExperiences.Beginner;
				case ExperienceLevel.INTERMEDIATE:
					return MemberProfile.FitnessExperiences.Intermediate;
				case ExperienceLevel.ADVANCED:
					return MemberProfile.FitnessExperiences.Advanced;
				default:
					return MemberProfile.FitnessExperiences.None;
			}
		}

		/// <summary>
		/// No access modifier, so this is private to the class. Unlike the equipment map, an
		/// unmapped part asserts before returning null.
		/// </summary>
		static ActivityModelExtension.BodyPart? ServiceBodyPartToDtoBodyPart(this BodyPart bodyPart) {
			switch (bodyPart) {
				case BodyPart.ABS:
					return ActivityModelExtension.BodyPart.ABS;
				case BodyPart.ARMS:
					return ActivityModelExtension.BodyPart.ARMS;
				case BodyPart.BACK:
					return ActivityModelExtension.BodyPart.BACK;
				case BodyPart.GLUTES:
					return ActivityModelExtension.BodyPart.GLUTES;
				case BodyPart.CHEST:
					return ActivityModelExtension.BodyPart.CHEST;
				case BodyPart.HIPS:
					return ActivityModelExtension.BodyPart.HIPS;
				case BodyPart.LEGS:
					return ActivityModelExtension.BodyPart.LEGS;
				case BodyPart.SHOULDERS:
					return ActivityModelExtension.BodyPart.SHOULDERS;
				case BodyPart.CORE:
					return ActivityModelExtension.BodyPart.CORE;
				case BodyPart.FULL_BODY:
					return ActivityModelExtension.BodyPart.FULL_BODY;
				default:
					PFAssert.Fail("Unandled BodyPart Display Name.");
					return null;
			}
		}

		/// <summary>
		/// An empty Images list also satisfies All, so it yields the placeholder item with
		/// EmptyFileString as its location, carrying the requested description.
		/// </summary>
		public static Item GetThumbnail(this Media media, string thumbnailDescription) {
			if (media.Images.All(m => string.IsNullOrWhiteSpace(m.Location))) {
				return new Item {
					Description = thumbnailDescription,
					Location = EmptyFileString
				};
			}

			// When no image with a location matches the description, ignoring case, the first image with a
			// location is returned. Such an image always exists here because the check above
			// failed.
			if (!media.Images.Any(r => !string.IsNullOrWhiteSpace(r.Location) && r.Description.Equals(thumbnailDescription, System.StringComparison.OrdinalIgnoreCase))) {
				return media.Images.First(m => !string.IsNullOrWhiteSpace(m.Location));
			}

			// Returns the first image that has a location and whose description matches, ignoring
			// case. If "Small" is requested, an image described as "small" with a location is
			// picked over earlier ones.
			return media.Images.Where(m => !string.IsNullOrWhiteSpace(m.Location)).First(r => r.Description.Equals(thumbnailDescription, System.StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Works like GetThumbnail on the Video list, but its placeholder location is string.Empty
		/// instead of EmptyFileString. An empty Video list also gets the placeholder.
		/// </summary>
		public static Item GetStreaming(this Media media, string streamingDescription) {
			if (media.Video.All(m => string.IsNullOrWhiteSpace(m.Location))) {
				return new Item {
					Description = streamingDescription,
					Location = string.Empty
				};
			}

			// When no located video matches the description, the first video with a location is
			// returned. One exists because the all-empty check above failed.
			if (!media.Video.Any(r => !string.IsNullOrWhiteSpace(r.Location) && r.Description.Equals(streamingDescription, System.StringComparison.OrdinalIgnoreCase))) {
				return media.Video.First(m => !string.IsNullOrWhiteSpace(m.Location));
			}

			// The matching branch filters to located videos first, so a matching entry with a
			// blank location is never returned.
			return media.Video.Where(m => !string.IsNullOrWhiteSpace(m.Location)).First(r => r.Description.Equals(streamingDescription, System.StringComparison.OrdinalIgnoreCase));
		}
		#endregion
	}
}
