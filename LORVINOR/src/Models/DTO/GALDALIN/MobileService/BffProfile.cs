using Newtonsoft.Json;
using LORVINOR.Utilities;
using System.Collections.Generic;

#pragma warning disable // Disable all warnings

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffProfile 
    {
        [JsonProperty("fitnessGoal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public FitnessGoal? FitnessGoal { get; set; }

        [JsonProperty("experienceLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(DefaultEnumConverter))]
        public ExperienceLevel? ExperienceLevel { get; set; }

        [JsonProperty("height", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Height Height { get; set; }

        [JsonProperty("weight", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Weight Weight { get; set; }

        [JsonProperty("motivation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Motivation Motivation { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; }
    }
}

#pragma warning restore // Restore warnings
