namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System;
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel.DataAnnotations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffOfferValidity
    {
        [Newtonsoft.Json.JsonPropertyAttribute("deleted", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public bool? Deleted { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("displayable", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public bool? Displayable { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("endDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.DateTime? EndDate { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffOfferValidity FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffOfferValidity>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
