namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System;
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.ObjectModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffPerk
    {
        [Newtonsoft.Json.JsonPropertyAttribute("backgroundImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public BffPerkFile BackgroundImage { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("businessLogoColor", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public BffPerkFile BusinessLogoColor { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("businessLogoWhite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public BffPerkFile BusinessLogoWhite { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ctaText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string CtaText { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Description { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("digitalExperiences", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<DigitalExperience> DigitalExperiences { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("endDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.DateTime? EndDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("featuredDescription", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string FeaturedDescription { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("featuredHeadline", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string FeaturedHeadline { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("headline", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Headline { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Id { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("legalDisclaimer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string LegalDisclaimer { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("newForXDays", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? NewForXDays { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("startDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.DateTime? StartDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("url", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Url { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("websiteImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public BffPerkFile WebsiteImage { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffPerk FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffPerk>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
