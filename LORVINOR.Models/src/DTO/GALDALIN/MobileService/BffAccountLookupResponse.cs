
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using LORVINOR.Utilities;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffAccountLookupResponse
    {
        [JsonProperty("code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public LookupCode? Code { get; set; }

        [JsonProperty("givenName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GivenName { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffAccountLookupResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffAccountLookupResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
