using System = global::System;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class AttendeesResponse
    {
        [JsonProperty("current", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Current { get; set; }

        [JsonProperty("max", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Max { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static AttendeesResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AttendeesResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
