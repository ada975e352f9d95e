using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffSportWorkout
    {
        [JsonProperty("intensityLevels", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<StandardIntensity> IntensityLevels { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("galdalinWorkoutId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinWorkoutId { get; set; }

        [JsonProperty("places", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public ObservableCollection<WorkoutPlace> Places { get; set; }

        [JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        [JsonProperty("sourceApp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DataSourceType? SourceApp { get; set; }

        [JsonProperty("visible", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Visible { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffSportWorkout FromJson(string data) => JsonConvert.DeserializeObject<BffSportWorkout>(data, new JsonSerializerSettings());
    }
}
