using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ClubEligibility
    {
        private bool? _minorsAllowed;
        private int? _minorMinimumAge;
        private int? _minorMaximumAge;

        private IDictionary<string, object> _additionalProperties;


        [JsonProperty("minorsAllowed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? MinorsAllowed
        {
            get { return _minorsAllowed; }
            set { _minorsAllowed = value; }
        }

        [JsonProperty("minorMinimumAge", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinorMinimumAge
        {
            get { return _minorMinimumAge; }
            set { _minorMinimumAge = value; }
        }

        [JsonProperty("minorMaximumAge", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinorMaximumAge
        {
            get { return _minorMaximumAge; }
            set { _minorMaximumAge = value; }
        }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

    }
}
