namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.ObjectModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffPerks
    {
        [Newtonsoft.Json.JsonPropertyAttribute("featuredPerks", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<BffPerk> FeaturedPerks { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("perksCollections", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<BffPerkCollection> PerksCollections { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("personalization", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public BffPerkPersonalizationDetails Personalization { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffPerks FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffPerks>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
