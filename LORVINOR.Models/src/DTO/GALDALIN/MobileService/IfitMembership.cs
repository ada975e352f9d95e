using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using LORVINOR.Utilities;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class IfitMembership
    {
        [Newtonsoft.Json.JsonProperty("galdalinMembershipId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinMembershipId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("planCategory", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DefaultEnumConverter))]
        public LORVINOR.Models.DTO.GALDALIN.MobileService.PlanCategory? PlanCategory { get; set; }
        
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject((object)this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static IfitMembership FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<IfitMembership>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
