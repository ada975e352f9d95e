namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.ObjectModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffPerkCollection
    {
        [Newtonsoft.Json.JsonPropertyAttribute("collectionName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string CollectionName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Description { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("displayMode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public PerkDisplayMode? DisplayMode { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("icon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public BffPerkFile Icon { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("perks", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<BffPerk> Perks { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffPerkCollection FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffPerkCollection>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
