namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System;
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel.DataAnnotations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffReferredUser
    {
        [Newtonsoft.Json.JsonPropertyAttribute("currentPromotion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public bool? CurrentPromotion { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("firstName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string FirstName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("freeMonth", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public bool? FreeMonth { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("joinDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.DateTime? JoinDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("lastName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string LastName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("promotionName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string PromotionName { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffReferredUser FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffReferredUser>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
