namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The featured routine of the workouts view (BffWorkoutsResponse.FeaturedRoutine; no file held it).
    /// </summary>
    public partial class BffFeaturedRoutine
    {
        [Newtonsoft.Json.JsonProperty("galdalinWorkoutId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinWorkoutId { get; set; }

        [Newtonsoft.Json.JsonProperty("actionText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ActionText { get; set; }
    }
}
