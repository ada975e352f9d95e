/*
 * Carries one logged activity to the server as the JSON body of a POST. Each property is nullable
 * and marked NullValueHandling.Ignore, so a property left unset is left out of the JSON instead of
 * being sent as null, and a null read from JSON leaves the property as it was.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// A logged activity (IMobileService.CreateActivityAsync; no file held it).
    /// </summary>
    public partial class CreateActivityRequest
    {
        /// <summary>
        /// Its text form in the body comes from the serializer settings, not from the "s" pattern
        /// that MobileService uses for dates it puts into URLs.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("date", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? Date { get; set; }

        [Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ActivityType? Type { get; set; }

        [Newtonsoft.Json.JsonProperty("galdalinWorkoutId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinWorkoutId { get; set; }

        [Newtonsoft.Json.JsonProperty("intensityLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IntensityLevel { get; set; }

        /// <summary>
        /// DurationInSeconds and the Duration object are sent independently when set; nothing here
        /// derives one from the other or checks that they agree.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("durationInSeconds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        [Newtonsoft.Json.JsonProperty("duration", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Duration Duration { get; set; }

        [Newtonsoft.Json.JsonProperty("caloriesBurned", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CaloriesBurned { get; set; }

        [Newtonsoft.Json.JsonProperty("notes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Notes { get; set; }

        [Newtonsoft.Json.JsonProperty("category", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Category { get; set; }
    }
}
