using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Item
    {
        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        
        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location { get; set; }
        
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject((object)this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static Item FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Item>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
