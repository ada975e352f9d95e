using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffSet
    {
        [JsonProperty("label", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Label { get; set; }

        [JsonProperty("repetitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Repetitions { get; set; }

        [JsonProperty("restDurationInSeconds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? RestDurationInSeconds { get; set; }

        [JsonProperty("steps", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<BffStepBasic> Steps { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffSet FromJson(string data) => JsonConvert.DeserializeObject<BffSet>(data, new JsonSerializerSettings());
    }
}
