/*
 * Holds one logged activity as settable properties with no logic of its own; each value stays as
 * assigned, and nothing here checks it against the activity type or program id.
 */
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;

namespace LORVINOR.Models
{
    /// <summary>
    /// An activity the member logs; CreateActivityRequest.ConvertFrom reads it into the request.
    /// </summary>
    public class ActivityEntry
    {
        public ActivityModelExtension.ActivityTypes ActivityType { get; set; }
        public string ID { get; set; }
        public string ProgramId { get; set; }
        public DateTime Date { get; set; }
        public string IntensityLevel { get; set; }
        public TimeSpan Duration { get; set; }
        /// <summary>
        /// RoutineDuration is kept apart from the TimeSpan Duration above; nothing here keeps the
        /// two in step.
        /// </summary>
        public Duration RoutineDuration { get; set; }
        public string Category { get; set; }
        public int Calories { get; set; }
        public string Notes { get; set; }
        public AnalyticsProperties VideoPlayerProperties { get; set; }
        public bool Completed { get; set; }
    }
}
