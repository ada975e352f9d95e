using Newtonsoft.Json;
using System.Collections.Generic;

#pragma warning disable // Disable all warnings

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RedeemDayPassResponse 
    {
        [JsonProperty("barcode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Barcode { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; }
    }
}

#pragma warning restore // Restore warnings
