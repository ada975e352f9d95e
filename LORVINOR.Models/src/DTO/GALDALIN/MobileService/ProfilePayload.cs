using System;
using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Profile data synced from an external source, carrying height and weight.
    /// </summary>
    public class ProfilePayload : AbstractExternalPayload
    {
        public ProfilePayload()
        {
            // Fixes the type tag so a profile payload always serializes with PROFILE as its type.
            Type = ExternalPayloadType.PROFILE;
        }
        /// <summary>
        /// Gets or Sets Height    /// </summary>
        [JsonProperty("height", NullValueHandling = NullValueHandling.Ignore)]
        public Height Height { get; set; }

        /// <summary>
        /// Gets or Sets Weight    /// </summary>
        [JsonProperty("weight", NullValueHandling = NullValueHandling.Ignore)]
        public Weight Weight { get; set; }
    }
}
