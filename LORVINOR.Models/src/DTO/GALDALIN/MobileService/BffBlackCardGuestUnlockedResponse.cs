using System = global::System;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffBlackCardGuestUnlockedResponse
    {
        [JsonProperty("barcode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Barcode { get; set; }

        [JsonProperty("prospectId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProspectId { get; set; }

        [JsonProperty("userId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserId { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffBlackCardGuestUnlockedResponse FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffBlackCardGuestUnlockedResponse>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
