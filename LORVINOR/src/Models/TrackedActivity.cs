/*
 * Records one activity with its type, date, duration, distance, optional calories, intensity,
 * linked sport or routine, and whether it came from an external source app. It also carries flags
 * for whether it may be edited or removed and whether it is complete.
 */
using System;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models
{
    public partial class TrackedActivity
    {
        public string GaldalinActivityId { set; get; }
        public string GaldalinWorkoutId { set; get; }
        public ActivityModelExtension.ActivityTypes Type { set; get; }
        public DateTime Date { set; get; }
        public TimeSpan Duration { set; get; }
        public double DistanceTraveled { set; get; }
        /// <summary>
        /// Gives the unit DistanceTraveled is expressed in; nothing here converts the number.
        /// </summary>
        public ActivityModelExtension.DistanceUnit DistanceTraveledUnit { set; get; }
        /// <summary>
        /// Nullable, so an activity may carry no calorie figure.
        /// </summary>
        public int? CaloriesBurned { set; get; }
        public string IntensityLevel { set; get; }
        public Sport Sport { get; set; }
        public PredefinedRoutine Routine { get; set; }
        public bool IsExternalSource { get; set; }
        public string SourceAppId { get; set; }
        public WearableKey SourceApp { get; set; }
        public string Name { get; set; }
        public bool Editable { get; set; }
        public bool Removable { get; set; }
        public string Notes { get; set; }
        public bool Completed { get; set; }
    }
}
