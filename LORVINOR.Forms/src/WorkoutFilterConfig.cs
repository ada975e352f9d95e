/*
 * Builds the chip and group view models for a workout filter screen from fixed tables that map
 * enum values to localized display text, plus a list of trainer names. Each group type in
 * FiltersGroupTypes supplies a title, and FromFroups creates a group box for it and fills it
 * through GetFilterChips, which picks that group's chip sequence and sort order. The chip
 * sequences are lazy LINQ projections over the tables, so each enumeration creates new chip
 * objects from whatever the public dictionaries hold at that moment. Edits to those fields after
 * construction therefore show up in later results.
 */
using LORVINOR.Forms.Resources;
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Utilities;
using LORVINOR.Models;
using static LORVINOR.Models.ActivityModelExtension;
using static LORVINOR.Models.MemberProfile;

namespace LORVINOR.Forms
{
    public class WorkoutFilterConfig
    {
        /// <summary>
        /// Holds its own copy, because both constructors build a new List, so later changes to the
        /// caller's sequence are not seen; a null argument to the first constructor makes the List
        /// constructor throw.
        /// </summary>
        public IEnumerable<string> TrainersList;

        public WorkoutFilterConfig(IEnumerable<string> trainers)
        {
            TrainersList = new List<string>(trainers);
        }
        /// <summary>
        /// With no trainers given, the Trainer group is still built, but it has no chips.
        /// </summary>
        public WorkoutFilterConfig()
        {
            TrainersList = new List<string>();
        }

        // Equipment
        public Dictionary<Equipment, string> DisplayedEquipments = new Dictionary<Equipment, string>() {

            { Equipment.Bodyweight, Strings.NoneText},
            { Equipment.Mat, Strings.MatText},
            { Equipment.Bike, Strings.BikeText},
            { Equipment.BattleRope, Strings.BattleRopeText},
            { Equipment.BosuBall, Strings.BosuBallText},
            { Equipment.Kettlebell, Strings.KettlebellText},
            { Equipment.TRX, Strings.TRXText},
            { Equipment.StabilityBall, Strings.StabilityBallText},
            { Equipment.Dumbbell, Strings.DumbbellText},
            { Equipment.ResistanceBand, Strings.ResistanceBandText},
            { Equipment.MedicineBall, Strings.MedicineBallText},
            { Equipment.StrengthBand, Strings.StrengthBandText},
            { Equipment.Cable, Strings.CableText},
            { Equipment.Step, Strings.StepText},
            { Equipment.Machine, Strings.MachineText},
            { Equipment.Elliptical, Strings.EllipticalText},
            { Equipment.Treadmill, Strings.TreadmillText},
        };

        // Fitness Level
        public Dictionary<FitnessExperiences, string>
            DisplayedFitnessLevels = new Dictionary<FitnessExperiences, string>()
            {
                { FitnessExperiences.Beginner, Strings.BeginnerText},
                { FitnessExperiences.Intermediate, Strings.IntermediateText},
                { FitnessExperiences.Advanced, Strings.AdvancedText},
            };

        // Target
        public Dictionary<FitnessGoals, string> DisplayedTargets = new Dictionary<FitnessGoals, string>() {
            { FitnessGoals.StayActive, Strings.StayActiveText},
            { FitnessGoals.IncreaseStrength, Strings.IncreaseStrengthText},
            { FitnessGoals.LoseWeight, Strings.LoseWeightText},
            { FitnessGoals.BoostEndurance, Strings.BoostEnduranceText},
            { FitnessGoals.ImproveFlexibility, Strings.ImproveFlexibilityText},
        };

        // Focus Area
        public Dictionary<BodyArea, string> DisplayedWorkoutTypes = new Dictionary<BodyArea, string>() {
            { BodyArea.FullBody, Strings.FullBodyText},
            { BodyArea.LowerBody, Strings.LowerBodyText},
            { BodyArea.UpperBody, Strings.UpperBodyText},
            { BodyArea.Core, Strings.CoreText},
        };

        // Time
        public Dictionary<FilterChipsViewModel.TimeEnum, string>
            DisplayedWorkoutsTime = new Dictionary<FilterChipsViewModel.TimeEnum, string>
            {
                { FilterChipsViewModel.TimeEnum._0_10_Minutes, Strings._0_10_MinuteText},
                { FilterChipsViewModel.TimeEnum._11_29Minutes, Strings._11_29MinuteText},
                { FilterChipsViewModel.TimeEnum._30_MinutesPlus, Strings._30_MinutePlusText},
            };

        /// <summary>
        /// The keys of this table decide which groups FromAllDisplayedGroups builds. A group type
        /// missing from it makes FromFroups return null, even when GetFilterChips has a case for
        /// it.
        /// </summary>
        public Dictionary<WorkoutFilterGroupBoxViewModel.GroupType, string>
            FiltersGroupTypes = new Dictionary<WorkoutFilterGroupBoxViewModel.GroupType, string>
            {
                { WorkoutFilterGroupBoxViewModel.GroupType.Target, Strings.TargetText},
                { WorkoutFilterGroupBoxViewModel.GroupType.FitnessLevel, Strings.FitnessLevelText},
                { WorkoutFilterGroupBoxViewModel.GroupType.Equipment, Strings.EquipmentText},
                { WorkoutFilterGroupBoxViewModel.GroupType.WorkoutType, Strings.FocusAreaText},
                { WorkoutFilterGroupBoxViewModel.GroupType.WorkoutExperience, Strings.WorkoutExperienceText},
                { WorkoutFilterGroupBoxViewModel.GroupType.Time, Strings.TimeText},
                {WorkoutFilterGroupBoxViewModel.GroupType.Trainer, Strings.TrainerText}
            };

        /// <summary>
        /// Each value becomes a chip's Text, and the enum name becomes its TextAnalytics, for
        /// example "MIGHTY_MINUTE".
        /// </summary>
        public Dictionary<WorkoutExperience, string>
            DisplayedWorkoutExperiences = new Dictionary<WorkoutExperience, string>
            {
                { WorkoutExperience.AGILITY, Strings.AgilityText},
                { WorkoutExperience.CARDIO, Strings.CardioText},
                { WorkoutExperience.ENDURANCE, Strings.EnduranceText},
                { WorkoutExperience.HIGHER_INTENSITY, Strings.HigherIntensityText},
                { WorkoutExperience.LOW_IMPACT, Strings.LowImpactText},
                { WorkoutExperience.MIGHTY_MINUTE, Strings.MightyMinuteText},
                { WorkoutExperience.MOBILITY, Strings.MobilityText},
                { WorkoutExperience.STRENGTH, Strings.StrengthText},
            };
        /// <summary>
        /// Create a FilterChipsViewModel from Source and type using Source<type,name>
        /// </summary>
        /// <param name="source"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public FilterChipsViewModel
            From<T>(Dictionary<T, string> source, T type) where T : struct, System.IConvertible
        {
            // Yields null when the key is absent. The FromAllDisplayed properties only pass keys
            // taken from the same dictionary, so null can only come from a direct call with an
            // unlisted value.
            FilterChipsViewModel result = null;
            // TextAnalytics uses the enum's own name and not the localized text, so Equipment.TRX
            // gives "TRX" whatever the display language.
            if (source.ContainsKey(type)) result = new FilterChipsViewModel(type)
            {
                Text = source[type],
                TextAnalytics = type.ToString(),
            };
            return result;

        }

        public FilterChipsViewModel
           From(string source)
        {
            // Trainer chips have no enum value, so the raw name fills the text, the trainer field
            // and the analytics label alike.
            return new FilterChipsViewModel()
            {
                Text = source,
                TrainerName = source,
                TextAnalytics = source,
            };
        }
        /// <summary>
        /// Create all filter Groups from groupTypes
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public WorkoutFilterGroupBoxViewModel FromFroups(WorkoutFilterGroupBoxViewModel.GroupType type)
        {
            WorkoutFilterGroupBoxViewModel result = null;
            if (FiltersGroupTypes.ContainsKey(type))
            {
                // Both the title and the stored group type come from the same key, so a group box
                // always carries the type its chips were chosen for.
                result = new WorkoutFilterGroupBoxViewModel()
                {
                    Title = FiltersGroupTypes[type],
                    FiltersGroupType = type
                };
                // The chip sequence passed here is the lazy projection from GetFilterChips, so the
                // chip objects are created when that sequence is enumerated.
                result.Add(GetFilterChips(type));
            }

            return result;
        }
        /// <summary>
        /// Select the chips Targets that present in these Group
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private IEnumerable<FilterChipsViewModel> GetFilterChips(System.IConvertible type)
        {
            IEnumerable<FilterChipsViewModel> result;

            // The parameter is typed as IConvertible, so any other enum or convertible value
            // passed in falls through to the empty list at the end.
            if (type is WorkoutFilterGroupBoxViewModel.GroupType)
            {
                switch (type)
                {
                    case WorkoutFilterGroupBoxViewModel.GroupType.Target:
                        // OrderBy on strings uses the current culture's comparer, so the chip
                        // order can differ between display languages.
                        result = FromAllDisplayedTargets.OrderBy(t => t.Text);
                        break;

                    case WorkoutFilterGroupBoxViewModel.GroupType.Equipment:
                        // Keeps the first entry in the dictionary's enumeration pinned at the top
                        // and sorts the rest alphabetically. While entries are only added, that
                        // first entry is Bodyweight, shown as the "none" text. Skip(1) enumerates
                        // the source again, which creates a second set of chip objects.
                        result = FromAllDisplayedEquipments.Take(1).
                            Concat(FromAllDisplayedEquipments.Skip(1).OrderBy(t => t.Text));
                        break;

                    case WorkoutFilterGroupBoxViewModel.GroupType.WorkoutType:
                        result = FromAllDisplayedWorkoutTypes.OrderBy(t => t.Text);
                        break;

                    case WorkoutFilterGroupBoxViewModel.GroupType.WorkoutExperience:
                        result = FromAllDisplayedWorkoutExperiences.OrderBy(t => t.Text);
                        break;

                    case WorkoutFilterGroupBoxViewModel.GroupType.FitnessLevel:
                        // Left unsorted, so chips follow the table order Beginner, Intermediate,
                        // Advanced, a progression rather than an alphabetical order.
                        result = FromAllDisplayedFitnessLevels;
                        break;

                    case WorkoutFilterGroupBoxViewModel.GroupType.Time:
                        // Sorted by display text and not by duration, so the order of the three
                        // ranges depends on how the localized strings compare.
                        result = FromAllDisplayedWorkoutsTime.OrderBy(t => t.Text);
                        break;

                    case WorkoutFilterGroupBoxViewModel.GroupType.Trainer:
                        // Trainers keep the order of TrainersList and are not sorted.
                        result = FromAllDisplayedTrainers;
                        break;

                    // Reached by a GroupType value that has no case above; such a group gets an
                    // empty chip list.
                    default:
                        result = new List<FilterChipsViewModel>();
                        break;

                }
            }
            else
            {
                result = new List<FilterChipsViewModel>();
            }

            return result;
        }
        /// <summary>
        /// Each of these properties runs a new projection every time it is read, so two reads give
        /// different chip instances and selection state is not shared between them.
        /// </summary>
        public IEnumerable<FilterChipsViewModel> FromAllDisplayedEquipments => DisplayedEquipments.Keys.Select(x => From(DisplayedEquipments, x));
        public IEnumerable<FilterChipsViewModel> FromAllDisplayedFitnessLevels => DisplayedFitnessLevels.Keys.Select(x => From(DisplayedFitnessLevels, x));
        public IEnumerable<FilterChipsViewModel> FromAllDisplayedTargets => DisplayedTargets.Keys.Select(x => From(DisplayedTargets, x));
        public IEnumerable<FilterChipsViewModel> FromAllDisplayedWorkoutTypes => DisplayedWorkoutTypes.Keys.Select(x => From(DisplayedWorkoutTypes, x));
        public IEnumerable<FilterChipsViewModel> FromAllDisplayedWorkoutsTime => DisplayedWorkoutsTime.Keys.Select(x => From(DisplayedWorkoutsTime, x));
        public IEnumerable<FilterChipsViewModel> FromAllDisplayedTrainers => TrainersList.Select(x => From(x));
        public IEnumerable<FilterChipsViewModel> FromAllDisplayedWorkoutExperiences => DisplayedWorkoutExperiences.Keys.Select(x => From(DisplayedWorkoutExperiences, x));
        /// <summary>
        /// Every key here comes from FiltersGroupTypes, so FromFroups never returns null in this
        /// sequence. Each enumeration still builds fresh group boxes with fresh chips.
        /// </summary>
        public IEnumerable<WorkoutFilterGroupBoxViewModel> FromAllDisplayedGroups => FiltersGroupTypes.Keys.Select(g => FromFroups(g));
    }
}
