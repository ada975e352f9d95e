using Newtonsoft.Json;
using System.Collections.Generic;

#pragma warning disable // Disable all warnings

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    [JsonConverter(typeof(JsonInheritanceConverter), "type")]
    [JsonInheritance("HSS2024", typeof(HSS2024ProgramDetails))]
    [JsonInheritance("BLACK_CARD_GUEST", typeof(BlackCardGuestProgramDetails))]
    [JsonInheritance("DIGITAL_DAY_PASS", typeof(DayPassProgramDetails))]
    public class MarketingProgramSettingObject 
    {
        public Prospect BlackCardGuestDetails { get; set; }
        public Prospect TeenSummerChallengeDetails { get; set; }
        public Prospect DayPassDetails { get; set; }
        public Prospect HSS2024Details { get; set; }
        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; }
    }
}

#pragma warning restore // Restore warnings
