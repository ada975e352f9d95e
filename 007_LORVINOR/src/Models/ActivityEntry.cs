using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;

namespace LORVINOR.Models
{
    /// <summary>
    /// Every property here has a public setter and a private getter, so code outside this class can
    /// assign values but cannot read them back.
    /// </summary>
    public class ActivityEntry
    {
        public ActivityTypes ActivityType { set; private get; }
        public string ID { set; private get; }
        public string ProgramId { set; private get; }
        public DateTime Date { set; private get; }
        public string IntensityLevel { set; private get; }
        public TimeSpan Duration { set; private get; }
        /// <summary>
        /// Kept separate from the TimeSpan Duration above; the two properties have different types.
        /// </summary>
        public Duration RoutineDuration { set; private get; }
        public int Calories { set; private get; }
        public string Notes { set; private get; }
        public AnalyticsProperties VideoPlayerProperties { set; private get; }
        public bool Completed { set; private get; }
    }
}
