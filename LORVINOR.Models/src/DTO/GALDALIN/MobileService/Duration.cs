using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    using System = global::System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Duration
    {
        [Newtonsoft.Json.JsonProperty("exerciseDurationInSeconds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ExerciseDurationInSeconds { get; set; }
        
        [Newtonsoft.Json.JsonProperty("restDurationInSeconds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RestDurationInSeconds { get; set; }
        
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject((object)this, new Newtonsoft.Json.JsonSerializerSettings());
        }
        
        public static Duration FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Duration>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
