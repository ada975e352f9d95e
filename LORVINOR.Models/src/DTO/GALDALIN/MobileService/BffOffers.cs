namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.ObjectModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffOffers
    {
        [Newtonsoft.Json.JsonPropertyAttribute("offers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<BffMultipleOffer> Offers { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffOffers FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffOffers>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
