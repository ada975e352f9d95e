
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using LORVINOR.Utilities;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffAccountUpdateRequest
    {
        [JsonProperty("familyName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FamilyName { get; set; }

        [JsonProperty("givenName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GivenName { get; set; }

        [JsonProperty("memberDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MemberDetails MemberDetails { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffAccountUpdateRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffAccountUpdateRequest>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
