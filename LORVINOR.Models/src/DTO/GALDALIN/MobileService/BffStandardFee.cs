using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffStandardFee
    {
        [JsonProperty("monthly", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Amount Monthly { get; set; }

        [JsonProperty("startup", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Amount Startup { get; set; }

        [JsonProperty("yearly", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Amount Yearly { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffStandardFee FromJson(string data) => JsonConvert.DeserializeObject<BffStandardFee>(data, new JsonSerializerSettings());
    }
}
