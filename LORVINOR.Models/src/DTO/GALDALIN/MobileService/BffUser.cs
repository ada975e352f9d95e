using Newtonsoft.Json;


namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffUser
    {
        [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        [JsonProperty("familyName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FamilyName { get; set; }

        [JsonProperty("givenName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GivenName { get; set; }

        [JsonProperty("memberDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MemberDetails MemberDetails { get; set; }

        [JsonProperty("galdalinUserId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinUserId { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffUser FromJson(string data) => JsonConvert.DeserializeObject<BffUser>(data, new JsonSerializerSettings());
    }
}
