using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;

namespace LORVINOR.Models
{
    /// <summary>
    /// The parameterless constructor is available for callers that fill the properties one by one.
    /// </summary>
    public class ActivitySummary
    {
        public ActivitySummary() { }

        public ActivitySummary(
            BffActivitySummaryResponse summary)
        {
        }

        public int ActivityCount { private get; set; }
        public TimeSpan Duration { private get; set; }
        public double DistanceTraveled { private get; set; }
        /// <summary>
        /// Keep this unit with DistanceTraveled, because the number means nothing without it.
        /// </summary>
        public ActivityModelExtension.DistanceUnit DistanceTraveledUnit { private get; set; }
        public int Calories { private get; set; }
    }
}
