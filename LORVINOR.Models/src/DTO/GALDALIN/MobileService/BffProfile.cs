namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.ComponentModel.DataAnnotations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffProfile
    {
        [Newtonsoft.Json.JsonPropertyAttribute("experienceLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public ExperienceLevel? ExperienceLevel { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("fitnessGoal", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public FitnessGoal? FitnessGoal { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("height", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public Height Height { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("weight", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public Weight Weight { get; set; }
        
    
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static BffProfile FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffProfile>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    
    }
    
}
