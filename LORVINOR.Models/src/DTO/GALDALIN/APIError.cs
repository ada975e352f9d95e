using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.27.0 (Newtonsoft.Json v10.0.0.0)")]
    public class APIError
    {
        [JsonProperty("code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        [JsonProperty("correlationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CorrelationId { get; set; }

        [JsonProperty("resourceIdentifier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ResourceIdentifier { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static APIError FromJson(string data)
        {
            return JsonConvert.DeserializeObject<APIError>(data);
        }
    }
}
