/*
 * Shapes workout catalogue data: collections of predefined routines, groups of collections,
 * featured routines and free and premium trainer lists. The Huge variants add optional display
 * counts.
 */
using System.Collections.Generic;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models
{
    public partial class WorkoutCollection
    {
        public string DisplayName { get; set; }
        public string ResourceId { get; set; }
        public string CollectionId { get; set; }
        public List<PredefinedRoutine> Routines { set; get; }
        public WorkoutCollectionDisplayType DisplayType { set; get; }
    }

    public partial class HugeWorkoutCollection : WorkoutCollection
    {
        /// <summary>
        /// This count is nullable, so a collection may carry no display amount.
        /// </summary>
        public int? DisplayAmount { get; set; }
    }

    public partial class WorkoutContentGroup
    {
        public string DisplayName { get; set; }
        public List<WorkoutCollection> Collections { get; set; }
    }

    public partial class Workouts
    {
        public List<PredefinedRoutine> FeaturedRoutines { set; get; }
        public List<WorkoutCollection> Collections { get; set; }
        public List<WorkoutContentGroup> ContentGroups { get; set; }
        public List<PredefinedRoutine> AllRoutines { get; set; }
        public PredefinedRoutine FeaturedRoutine { get; set; }
        public string FeaturedRoutineActionText { get; set; }
        public List<string> FreeTrainersList { get; set; }
        public List<string> PremiumTrainersList { get; set; }
    }

    public partial class HugeWorkouts : Workouts
    {
        public int? DisplayCount { set; get; }
        /// <summary>
        /// The new modifier hides the base list rather than overriding it. Code holding a Workouts
        /// reference reads and writes the base Collections, which is a separate list from this one,
        /// so the two can differ.
        /// </summary>
        public new List<HugeWorkoutCollection> Collections { get; set; }
    }
}
