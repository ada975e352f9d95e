namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel.DataAnnotations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffOfferFeeBffStandardFee
    {
        [Newtonsoft.Json.JsonPropertyAttribute("standard", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public BffStandardFee Standard { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffOfferFeeBffStandardFee FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffOfferFeeBffStandardFee>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
