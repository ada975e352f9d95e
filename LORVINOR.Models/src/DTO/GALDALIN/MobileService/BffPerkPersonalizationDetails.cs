namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel.DataAnnotations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffPerkPersonalizationDetails
    {
        [Newtonsoft.Json.JsonPropertyAttribute("appWelcomeMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string AppWelcomeMessage { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("cta", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Cta { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("ctaPathMobile", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string CtaPathMobile { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("invalidLinkCtaBlackCardPerk", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string InvalidLinkCtaBlackCardPerk { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("invalidLinkCtaNonBlackCardPerk", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string InvalidLinkCtaNonBlackCardPerk { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("invalidLinkCtaPathMobile", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string InvalidLinkCtaPathMobile { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("invalidLinkMessageBlackCardPerk", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string InvalidLinkMessageBlackCardPerk { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("invalidLinkMessageNonBlackCardPerk", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string InvalidLinkMessageNonBlackCardPerk { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("memberType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public MemberType? MemberType { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("secondaryMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string SecondaryMessage { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("tertiaryCta", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string TertiaryCta { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("tertiaryCtaPathMobile", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string TertiaryCtaPathMobile { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffPerkPersonalizationDetails FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffPerkPersonalizationDetails>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
