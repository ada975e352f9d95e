namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System;
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel.DataAnnotations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffPerkPersonalization
    {
        [Newtonsoft.Json.JsonPropertyAttribute("lastSeenDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.DateTime? LastSeenDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("unseenPerks", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? UnseenPerks { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffPerkPersonalization FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffPerkPersonalization>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
