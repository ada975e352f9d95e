using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffWorkoutCollection
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("routines", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<BffWorkoutCollectionItem> Routines { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffWorkoutCollection FromJson(string data) => JsonConvert.DeserializeObject<BffWorkoutCollection>(data, new JsonSerializerSettings());
    }
}
