/*
 * Holds one filter chip for a workout filter list. A chip has a display text, an analytics text, a
 * selection flag, the group it belongs to and one filter value. The IConvertible constructor
 * checks the runtime enum type of its argument and stores it in the one matching property, so the
 * other filter properties keep their defaults. Every setter compares the new value with the
 * current one and raises PropertyChanged only when it really changes.
 */
using LORVINOR.Models;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class FilterChipsViewModel : BindableObject
	{
		private string textAnalytics;
		private string text;
		private LORVINOR.Models.MemberProfile.FitnessGoals filterTarget;
		private LORVINOR.Models.ActivityModelExtension.Equipment filterEquipment;
		private LORVINOR.Models.BodyArea workoutType;
		private LORVINOR.Models.MemberProfile.FitnessExperiences filterFitnessLevel;
		private bool isSelected;
		private WorkoutFilterGroupBoxViewModel.GroupType filtersGroupType;
		private FilterTime filterWorkoutTime;
		private TimeEnum time;
		private string trainerName;
		private WorkoutExperience workoutExperience;

		/// <summary>
		/// Each member's FilterTimeHelper attribute gives the range that GetFilterTime builds.
		/// _11_29Minutes parses to 10 min 59 s through 28 min 50 s. _30_MinutesPlus has no
		/// StartTime, so it becomes an open-ended FilterTime with only an EndTime of 29 min 50 s.
		/// </summary>
		public enum TimeEnum
		{
			[FilterTimeHelper(StartTime = "0", EndTime = "0:10:59")]
			_0_10_Minutes = 0,
			[FilterTimeHelper(StartTime = "0:10:59", EndTime = "0:28:50")]
			_11_29Minutes,
			[FilterTimeHelper(EndTime = "0:29:50")]
			_30_MinutesPlus
		}

		public string Text
		{
			get { return text; }
			set
			{
				// Ordinal comparison is case-sensitive and treats two nulls as equal, so setting
				// null over null raises nothing.
				if (string.Equals(text, value, System.StringComparison.Ordinal))
					return;

				text = value;
				OnPropertyChanged(nameof(Text));
			}
		}

		public string TextAnalytics
		{
			get { return textAnalytics; }
			set
			{
				if (string.Equals(textAnalytics, value, System.StringComparison.Ordinal))
					return;

				textAnalytics = value;
				OnPropertyChanged(nameof(TextAnalytics));
			}
		}

		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				if (isSelected == value)
					return;

				isSelected = value;
				OnPropertyChanged(nameof(IsSelected));
			}
		}

		public WorkoutFilterGroupBoxViewModel.GroupType FiltersGroupType
		{
			get { return filtersGroupType; }
			set
			{
				if (filtersGroupType == value)
					return;

				filtersGroupType = value;
				OnPropertyChanged(nameof(FiltersGroupType));
			}
		}

		public LORVINOR.Models.MemberProfile.FitnessGoals FilterTarget
		{
			get { return filterTarget; }
			set
			{
				if (filterTarget == value)
					return;

				filterTarget = value;
				OnPropertyChanged(nameof(FilterTarget));
			}
		}

		public LORVINOR.Models.ActivityModelExtension.Equipment FilterEquipment
		{
			get { return filterEquipment; }
			set
			{
				if (filterEquipment == value)
					return;

				filterEquipment = value;
				OnPropertyChanged(nameof(FilterEquipment));
			}
		}

		public LORVINOR.Models.BodyArea FilterWorkoutType
		{
			get { return workoutType; }
			set
			{
				if (workoutType == value)
					return;

				workoutType = value;
				OnPropertyChanged(nameof(FilterWorkoutType));
			}
		}

		public LORVINOR.Models.MemberProfile.FitnessExperiences FilterFitnessLevel
		{
			get { return filterFitnessLevel; }
			set
			{
				if (filterFitnessLevel == value)
					return;

				filterFitnessLevel = value;
				OnPropertyChanged(nameof(FilterFitnessLevel));
			}
		}

		public FilterTime FilterWorkoutTime
		{
			get { return filterWorkoutTime; }
			set
			{
				// The static object.Equals falls back to reference equality because FilterTime
				// defines no Equals override, so a new FilterTime with the same times still counts
				// as a change.
				if (Equals(filterWorkoutTime, value))
					return;

				filterWorkoutTime = value;
				OnPropertyChanged(nameof(FilterWorkoutTime));
			}
		}

		public TimeEnum WorkoutTime
		{
			get { return time; }
			set
			{
				if (time == value)
					return;

				time = value;
				OnPropertyChanged(nameof(WorkoutTime));
			}
		}

		public string TrainerName
		{
			get { return trainerName; }
			set
			{
				if (string.Equals(trainerName, value, System.StringComparison.Ordinal))
					return;

				trainerName = value;
				OnPropertyChanged(nameof(TrainerName));
			}
		}

		public WorkoutExperience WorkoutExperience
		{
			get { return workoutExperience; }
			set
			{
				if (workoutExperience == value)
					return;

				workoutExperience = value;
				OnPropertyChanged(nameof(WorkoutExperience));
			}
		}

		/// <summary>
		/// Leaves every filter at its enum default; for WorkoutTime that is _0_10_Minutes, because
		/// its field starts at zero.
		/// </summary>
		public FilterChipsViewModel()
		{
		}

		/// <summary>
		/// Checks the argument against each supported enum type in turn and returns after the first
		/// match; a value of any other type, such as a boxed int, matches none and leaves every
		/// filter at its default.
		/// </summary>
		public FilterChipsViewModel(System.IConvertible type)
		{
			if (type is LORVINOR.Models.MemberProfile.FitnessGoals)
			{
				var target = (LORVINOR.Models.MemberProfile.FitnessGoals)type;
				FilterTarget = target;
				return;
			}

			if (type is LORVINOR.Models.ActivityModelExtension.Equipment)
			{
				var equipment = (LORVINOR.Models.ActivityModelExtension.Equipment)type;
				FilterEquipment = equipment;
				return;
			}

			if (type is LORVINOR.Models.BodyArea)
			{
				var bodyArea = (LORVINOR.Models.BodyArea)type;
				FilterWorkoutType = bodyArea;
				return;
			}

			if (type is LORVINOR.Models.MemberProfile.FitnessExperiences)
			{
				var level = (LORVINOR.Models.MemberProfile.FitnessExperiences)type;
				FilterFitnessLevel = level;
				return;
			}

			// Time chips are the only kind that set two properties: the parsed range from
			// GetFilterTime and the raw enum value.
			if (type is TimeEnum)
			{
				var time = (TimeEnum)type;
				FilterWorkoutTime = time.GetFilterTime();
				WorkoutTime = time;

				return;
			}

			if (type is WorkoutExperience)
			{
				var workoutExp = (WorkoutExperience)type;
				WorkoutExperience = workoutExp;
				return;
			}
		}
	}
}
