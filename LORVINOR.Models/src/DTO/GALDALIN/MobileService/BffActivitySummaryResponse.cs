
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffActivitySummaryResponse
    {
        [JsonProperty("activityCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ActivityCount { get; set; }

        [JsonProperty("caloriesBurned", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? CaloriesBurned { get; set; }

        [JsonProperty("distanceTraveled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Distance DistanceTraveled { get; set; }

        [JsonProperty("durationInSeconds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffActivitySummaryResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffActivitySummaryResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
