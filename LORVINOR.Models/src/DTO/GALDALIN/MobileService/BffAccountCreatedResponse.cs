using System = global::System;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using LORVINOR.Utilities;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffAccountCreatedResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffAccountCreatedResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffAccountCreatedResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
