using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffWorkoutCollectionItem
    {
        [JsonProperty("galdalinWorkoutId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinWorkoutId { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffWorkoutCollectionItem FromJson(string data) => JsonConvert.DeserializeObject<BffWorkoutCollectionItem>(data, new JsonSerializerSettings());
    }
}
