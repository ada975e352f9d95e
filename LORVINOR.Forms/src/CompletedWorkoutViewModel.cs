/*
 * Backs a completed-workout summary screen. Construction starts two unawaited tasks. One finds the
 * finished activity in the member's history, fills the calorie and minute strings, and exports it
 * to wearables. The other picks one of two congratulation images at random. Commands close the
 * modal, open profile editing when the profile is incomplete, or push a sharing page carrying the
 * calorie text.
 */
using LORVINOR.Utilities;
using LORVINOR.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LORVINOR.Core;

namespace LORVINOR.Forms
{
	public class CompletedWorkoutViewModel : ViewModelBase
	{
		readonly IFeatureAvailability _featureAvailability;
		public override bool BlockLink()
		{
			return true;
		}
		/// <summary>
		/// Placeholder shown until the history lookup fills a value, and restored when it fails.
		/// </summary>
		string workoutMinutes = "- -";
		string caloriesBurned = "- -";
		private bool profileCompleted = true;
		private int pictureDisplayInt;
		private ImageSource congratulationsPictureSource;

		public CompletedWorkoutViewModel(ContentPageBase page, IFeatureAvailability featureAvailability) : base(page)
		{
			_featureAvailability = featureAvailability;
			// This runs inside the chained call, before the longer constructor assigns RoutineId
			// and ExerciseId; the stats task reads ExerciseId only after its first await resumes.
			Initialize();
		}

		public CompletedWorkoutViewModel(ContentPageBase page, string activityID, string routineID, IFeatureAvailability featureAvailability) : this(page, featureAvailability)
        {
            RoutineId = routineID;
            ExerciseId = activityID;
        }

        public string WorkoutMinutes
        {
            get
            {
                return workoutMinutes;
            }
            set
            {
                SetProperty(ref workoutMinutes, value);
            }
        }

        public string CaloriesBurned
        {
            get
            {
                return caloriesBurned;
            }
            set
            {
                SetProperty(ref caloriesBurned, value);
            }
        }

        public bool ProfileCompleted
        {
            get
            {
                return profileCompleted;
            }
            set
            {
                SetProperty(ref profileCompleted, value);
            }
        }

		public ImageSource CongratulationsPictureSource
        {
			get
            {
				return congratulationsPictureSource;
			}
			set
            {
				SetProperty(ref congratulationsPictureSource, value);
			}
		}

        public string ExerciseId { get; private set; }
        public string RoutineId { get; private set; }

		/// <summary>
		/// Read from the feature flag on every access rather than cached.
		/// </summary>
		public bool VisibleShareButton => _featureAvailability.EnableSocialSharing.IsAvailable;

		public ICommand SaveCommand
		{
			get
			{
				return LazyCommandInitializer(() => new ExtendedCommand(SaveCommandHandler, this, "CompletedWorkoutViewModel.Save"));
			}
		}

		public ICommand ProfileSetupCommand
		{
			get
			{
				return LazyCommandInitializer(() => new ExtendedCommand(SetupProfileCommandHandler, this, "CompletedWorkoutViewModel.SetupProfile"));
			}
		}

		public ICommand ShareCommand
		{
			get
			{
				return LazyCommandInitializer(() => new ExtendedCommand(ShareCommandHandler, this, true, true, true, null, "ShareCommand"));
			}
		}

		async Task SaveCommandHandler()
		{
			await PopPageModalAsync();
		}

		async Task SetupProfileCommandHandler()
		{
			// A completed profile makes this command do nothing.
			if (ProfileCompleted)
				return;

			MemberProfile profile = (await GALDALINServices.GetProfile()).Result;
			await PushPageAsync(new SingleEditProfilePage(2, profile));
		}

		void Initialize()
		{
			// Both tasks start without the constructor waiting, so the bound properties update
			// later through SetProperty.
			RetrieveWorkoutStatsAsync().DoNotAwait();
			SetupPictureSource().DoNotAwait();
		}

		Task SetupPictureSource()
		{
			var rand = new Random();
			// Next(0, 10) yields 0 to 9, and modulo 2 reduces it to 0 or 1; for example 7 gives 1,
			// which selects workout-summary2.png.
			pictureDisplayInt = rand.Next(0, 10) % 2;
			
			switch (pictureDisplayInt)
			{
				case 0:
					CongratulationsPictureSource = "workout-summary1.png".GetImageNamed();
					break;
				case 1:
					CongratulationsPictureSource = "workout-summary2.png".GetImageNamed();
					break;
				default:
					CongratulationsPictureSource = "workout-summary1.png".GetImageNamed();
					break;
			}
			return Task.CompletedTask;
		}

		async Task RetrieveWorkoutStatsAsync()
		{
			try
			{
				var activityResponse = await GALDALINServices.GetActivityHistory(1, 200);

				// Rethrowing a reported error sends it to the catch block, which resets both
				// fields.
				if (activityResponse.Error != null)
					throw activityResponse.Error;

				// When no activity matches ExerciseId, activity is null and the next line throws
				// into the catch.
				TrackedActivity activity = activityResponse.Result.FirstOrDefault(a => a.GaldalinActivityId.Equals(ExerciseId));

				// A null or non-positive calorie count keeps the placeholder.
				CaloriesBurned = (activity.CaloriesBurned > 0) ? activity.CaloriesBurned.Value.ToString() : "- -";
				WorkoutMinutes = activity.Duration.TotalMinutes > 0 ? activity.Duration.GetTotalMinutesRounded(true) : "- - ";

				// The export runs only after both values were set, and any exception it throws
				// also resets them.
				WearablesService.ExportToExternalIntegrations(activity.GaldalinActivityId, null, activity.Date, activity.Duration, activity.CaloriesBurned);
			}
			catch
			{
				CaloriesBurned = "- -";
				WorkoutMinutes = "- - ";
			}
		}

		async Task ShareCommandHandler()
		{
			// Only the calorie text is shared, so a failed lookup shares the placeholder.
			var model = new SharingOptionsModel()
			{
				Type = SharingType.Workout,
				CaloriesBurned = CaloriesBurned
			};

			await PushPageAsync(new SharingPage(model));
		}
	}
}
