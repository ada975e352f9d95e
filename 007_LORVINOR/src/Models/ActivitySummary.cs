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

        public int ActivityCount { get; set; }
        public TimeSpan Duration { get; set; }
        public double DistanceTraveled { get; set; }
        /// <summary>
        /// Keep this unit with DistanceTraveled, because the number means nothing without it.
        /// </summary>
        public ActivityModelExtension.DistanceUnit DistanceTraveledUnit { get; set; }
        public int Calories { get; set; }
    }
}
