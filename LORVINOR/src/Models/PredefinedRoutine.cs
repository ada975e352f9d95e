/*
 * Describes a ready-made workout routine for display and play: routine-level details, its circuits
 * of exercises, and tags for level, equipment, goals and body area. These types only hold data;
 * none of them computes totals or checks that fields agree.
 */
using LORVINOR.Models.DTO;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public class PredefinedRoutine
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// TotalDuration is stored, not summed from Circuits, so it can differ from the exercise
        /// and rest times listed there.
        /// </summary>
        public TimeSpan TotalDuration { get; set; }
        public string ThumbnailURL { get; set; }
        public string ImageURL { get; set; }
        public string LongFormVideoURL { get; set; }
        public MemberProfile.FitnessExperiences FitnessLevel { get; set; }
        /// <summary>
        /// Format, TotalWorkouts and PotentialCaloriesBurned are nullable so a routine can lack
        /// them; the other value fields default to zero when unset.
        /// </summary>
        public RoutineFormat? Format { get; set; }
        public string Description { get; set; }
        public List<string> Trainers { get; set; }
        public bool IsPremium { get; set; }
        public DateTime StartDate { get; set; }
        public bool InverseLabelColor { get; set; }
        public int? TotalWorkouts { get; set; }
        public TrainingType Type { get; set; }
        public List<string> Tags { get; set; }
        public bool IsTextBased { get; set; }
        public string Digital { get; set; }

        /// <summary>
        /// Whether the member has done this routine before; Unknown until the history says.
        /// </summary>
        public enum Completion
        {
            /// <summary>
            /// Unknown is the default value, so a new routine is not known to be completed until
            /// PreviouslyCompleted is set to Yes.
            /// </summary>
            Unknown,
            Yes
        }

        public string GaldalinWorkoutId { get; set; }
        public TimeSpan RestDuration { get; set; }
        public TimeSpan ExcerciseDuration { get; set; }
        public IList<string> Category { get; set; }
        public Completion PreviouslyCompleted { get; set; }
        public bool IsFeatured { get; set; }
        /// <summary>
        /// The visibility window is kept apart from StartDate; nothing here compares the two.
        /// </summary>
        public DateTime VisibilityStartDate { get; set; }
        public DateTime VisibilityEndDate { get; set; }
        public int? PotentialCaloriesBurned { get; set; }
        public double MetValue { get; set; }
        public List<PredefinedCircuit> Circuits { get; set; }
        public BodyArea RoutineBodyArea { get; set; }
        /// <summary>
        /// DifficultyLevel has the same type as FitnessLevel, but the two are separate fields and
        /// nothing keeps them in step.
        /// </summary>
        public MemberProfile.FitnessExperiences DifficultyLevel { get; set; }
        public List<ActivityModelExtension.Equipment> Equipment { get; set; }
        public List<MemberProfile.FitnessGoals> FitnessGoals { get; set; }
        public List<string> ContentType { get; set; }
        public List<WorkoutExperience> RoutineWorkoutExperiences { get; set; }
    }

    /// <summary>
    /// One circuit of a routine: its exercises, repeated NumberOfSets times (no file held it).
    /// </summary>
    public class PredefinedCircuit
    {
        public string Name { get; set; }
        public int NumberOfSets { get; set; }
        /// <summary>
        /// CircuitRestTime and SetRestTime are plain integers; nothing here states their unit.
        /// </summary>
        public int CircuitRestTime { get; set; }
        public int SetRestTime { get; set; }
        public List<PredefinedExcercise> Excercises { get; set; }
    }

    /// <summary>
    /// One exercise of a circuit, with its length and the rest after it, in seconds (no file held it).
    /// </summary>
    public class PredefinedExcercise
    {
        public string Name { get; set; }
        public string GaldalinExerciseId { get; set; }
        public string ThumbnailURL { get; set; }
        public string VideoURL { get; set; }
        public int TotalSeconds { get; set; }
        public int RestTime { get; set; }
    }
}
