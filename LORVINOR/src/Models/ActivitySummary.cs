/*
 * Turns a service summary response into plain totals, replacing each missing value with zero or
 * None.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;

namespace LORVINOR.Models
{
    public class ActivitySummary
    {
        public ActivitySummary() { }

        public ActivitySummary(
            BffActivitySummaryResponse summary)
        {
            // summary itself must not be null, since each line reads it directly; a null count
            // becomes 0.
            ActivityCount = summary.ActivityCount ?? 0;
            // Seconds become a TimeSpan, so 90 gives 1 minute 30 seconds and a missing value gives
            // zero.
            Duration = TimeSpan.FromSeconds(summary.DurationInSeconds ?? 0);
            DistanceTraveled = summary.DistanceTraveled?.Value ?? 0;
            // KILOMETERS and MILES map to their own units; any other unit, or no distance at all,
            // gives None.
            DistanceTraveledUnit = summary.DistanceTraveled?.Unit == DistanceUnit.KILOMETERS ? ActivityModelExtension.DistanceUnit.Kilometers
                : summary.DistanceTraveled?.Unit == DistanceUnit.MILES ? ActivityModelExtension.DistanceUnit.Miles : ActivityModelExtension.DistanceUnit.None;
            Calories = summary.CaloriesBurned ?? 0;
        }

        public int ActivityCount { get; set; }
        public TimeSpan Duration { get; set; }
        public double DistanceTraveled { get; set; }
        public ActivityModelExtension.DistanceUnit DistanceTraveledUnit { get; set; }
        public int Calories { get; set; }
    }
}
