/*
 * Wraps one predefined exercise as a bindable view model. The constructor copies the exercise's
 * name, rest time, media links, length and id into properties that raise change notifications
 * through SetProperty. Selecting or deselecting the exercise starts a short timer-driven fade of
 * Opacity between 0.5 and 1, triggered from the OnPropertyChanged override. Command analytics are
 * tagged with the exercise id.
 */
using System;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class GALDALINExerciseViewModel : ViewModelBase
	{
		int totalSeconds;
		int restTime;
		bool isSelected;
		string name = string.Empty;
		string duration = string.Empty;
		string thumbnailURL = string.Empty;
		string workoutVideoURL = string.Empty;
		/// <summary>
		/// -1 marks that no countdown value has been stored yet, and RemainingTime then reports
		/// TotalSeconds instead.
		/// </summary>
		int remainingTime = -1;
		string galdalinExerciseId;
        /// <summary>
        /// Starts at the half-faded level used for an unselected exercise, which is also where the
        /// deselect animation ends.
        /// </summary>
        double opacity = 0.5;

		public GALDALINExerciseViewModel(ContentPageBase pageBase, PredefinedExcercise predefinedExcercise) : base(pageBase, null)
		{
			InitializeExcercise(predefinedExcercise);
		}

		void InitializeExcercise(PredefinedExcercise predefinedExcercise)
		{
			Name = predefinedExcercise.Name;
			RestTime = predefinedExcercise.RestTime;
			ThumbnailURL = predefinedExcercise.ThumbnailURL;
			WorkoutVideoURL = predefinedExcercise.VideoURL;
			TotalSeconds = predefinedExcercise.TotalSeconds;
			// Duration is text built from the same seconds as TotalSeconds, so 45 becomes "45
			// seconds". Later changes to TotalSeconds do not update it.
			Duration = ToDisplayTime(predefinedExcercise.TotalSeconds);
			GALDALINExerciseId = predefinedExcercise.GaldalinExerciseId;
		}

		static string ToDisplayTime(int timeInSeconds)
		{
			return timeInSeconds + " seconds";
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				SetProperty(ref name, value);
			}
		}

		public int RestTime
		{
			get
			{
				return restTime;
			}
			set
			{
				SetProperty(ref restTime, value);
			}
		}

		public string Duration
		{
			get
			{
				return duration;
			}
			set
			{
				SetProperty(ref duration, value);
			}
		}

		public int RemainingTime
		{
			get
			{
				// Until a value other than -1 is set, the full exercise length stands in, so a
				// fresh exercise shows its whole time. Setting -1 again restores that behaviour.
				if (remainingTime == -1)
					return TotalSeconds;
				return remainingTime;
			}
			set
			{
				SetProperty(ref remainingTime, value);
			}
		}

		public int TotalSeconds
		{
			get
			{
				return totalSeconds;
			}
			set
			{
				SetProperty(ref totalSeconds, value);
			}
		}

		public string ThumbnailURL
		{
			get
			{
				return thumbnailURL;
			}
			set
			{
				SetProperty(ref thumbnailURL, value);
			}
		}

		public string WorkoutVideoURL
		{
			get
			{
				return workoutVideoURL;
			}
			set
			{
				SetProperty(ref workoutVideoURL, value);
			}
		}

		public bool IsSelected
		{
			get
			{
				return isSelected;
			}
			set
			{
				SetProperty(ref isSelected, value);
			}
		}

		public string GALDALINExerciseId
		{
			get
			{
				return galdalinExerciseId;
			}
			set
			{
				SetProperty(ref galdalinExerciseId, value);
			}
		}

        public double Opacity
        {
            get
            {
                return opacity;
            }
            set
            {
                SetProperty(ref opacity, value);
            }
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only IsSelected starts an animation. Opacity changes made by the timers also pass
            // through this override but fail this check.
            if (propertyName == nameof(IsSelected))
            {
                int animationTime = 250;
                if (IsSelected)
                {
                    var startTime = DateTime.UtcNow;
                    // Fires about every 30 ms. Returning true keeps the timer running and false
                    // stops it, so each fade ends once 250 ms have passed since startTime.
                    Device.StartTimer(TimeSpan.FromMilliseconds(30), () => {
                        var iteration = (DateTime.UtcNow - startTime).TotalMilliseconds;
                        if (iteration < animationTime)
                        {
                            // Progress is elapsed time divided by 250 ms, eased and then scaled
                            // into the range 0.5 to 1. Halfway through, at 125 ms, the easing
                            // function receives 0.5.
                            Opacity = 0.5 + 0.5 * Easing.CubicOut.Ease(iteration / animationTime);
                            return true;
                        }
                        // Snaps to the exact end value, since the last tick seldom lands exactly
                        // on 250 ms.
                        Opacity = 1;
                        return false;
                    });
                    return;
                }

                {
				    var startTime = DateTime.UtcNow;
                    Device.StartTimer(TimeSpan.FromMilliseconds(30), () => {
                        var iteration = (DateTime.UtcNow - startTime).TotalMilliseconds;
                        if (iteration < animationTime)
                        {
                            // Passing 1 minus progress runs the curve backwards: at 0 ms this
                            // gives 1, and at 250 ms it reaches 0.5.
                            Opacity = 0.5 + 0.5 * Easing.SinOut.Ease(1 - iteration / animationTime);
                            return true;
                        }
                        Opacity = 0.5;
                        return false;
                    });
                }
            }
        }

		public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
		{
			var properties = base.GetAnalyticsPropertiesForCommand(command);
			// Adds or overwrites the exercise id in the base class's properties, so command events
			// from this view model carry it.
			properties.AddOrUpdate(Analytics.PropertyKeys.ExerciseId, GALDALINExerciseId);
			return properties;
		}
	}
}
