using LORVINOR.Models.DTO;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;
using System.Collections.Generic;
using static LORVINOR.Models.TranslatedDate;

namespace LORVINOR.Models
{
    /// <summary>
    /// Describes one ready-made routine. Format and TotalWorkouts are nullable, so a routine may
    /// leave them unset.
    /// </summary>
    public class PredefinedRoutine
    {
        public string Id { private get; set; }
        public string Name { private get; set; }
        /// <summary>
        /// TotalDuration is a TimeSpan, not the separate Duration type that ActivityEntry uses.
        /// </summary>
        public TimeSpan TotalDuration { private get; set; }
        public string ThumbnailURL { private get; set; }
        public string ImageURL { private get; set; }
        public string LongFormVideoURL { private get; set; }
        /// <summary>
        /// Uses the same experience enum as ExerciseVideoAttribute, so one value can link routines
        /// and exercise tags.
        /// </summary>
        public MemberProfile.FitnessExperiences FitnessLevel { private get; set; }
        public RoutineFormat? Format { private get; set; }
        public string Description { private get; set; }
        public List<string> Trainers { private get; set; }
        public bool IsPremium { private get; set; }
        public DateTime StartDate { private get; set; }
        public bool InverseLabelColor { private get; set; }
        /// <summary>
        /// Null here is a separate state from a count of 0.
        /// </summary>
        public int? TotalWorkouts { private get; set; }
        public TrainingType Type { private get; set; }
        public List<string> Tags { private get; set; }
        public bool IsTextBased { private get; set; }
        public string Digital { private get; set; }
    }
}
