
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using LORVINOR.Utilities;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffActivity
    {
        [JsonProperty("activityDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? ActivityDate { get; set; }

        [JsonProperty("caloriesBurned", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? CaloriesBurned { get; set; }

        [JsonProperty("distanceTraveled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Distance DistanceTraveled { get; set; }

        [JsonProperty("durationInSeconds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        [JsonProperty("editable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Editable { get; set; }

        [JsonProperty("intensityLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string IntensityLevel { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("notes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Notes { get; set; }

        [JsonProperty("galdalinActivityId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinActivityId { get; set; }

        [JsonProperty("galdalinWorkoutId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinWorkoutId { get; set; }

        [JsonProperty("removable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Removable { get; set; }

        [JsonProperty("sourceApp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public DataSourceType? SourceApp { get; set; }

        [JsonProperty("sourceAppBundle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceAppBundle { get; set; }

        [JsonProperty("sourceAppId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceAppId { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public ActivityType? Type { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffActivity FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffActivity>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
