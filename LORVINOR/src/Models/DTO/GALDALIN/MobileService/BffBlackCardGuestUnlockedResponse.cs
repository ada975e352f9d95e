using Newtonsoft.Json;
using System.Collections.Generic;

#pragma warning disable // Disable all warnings

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffBlackCardGuestUnlockedResponse 
    {
        /// <summary>
        /// Identifies the prospect.
        /// </summary>
        [JsonProperty("prospectId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProspectId { get; set; }

        /// <summary>
        /// Identifies the user.
        /// </summary>
        [JsonProperty("userId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserId { get; set; }

        /// <summary>
        /// Barcode string to show to gym checkin device.
        /// </summary>
        [JsonProperty("barcode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Barcode { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; }
    }
}

#pragma warning restore // Restore warnings
