using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class OfferFinePrint
	{
	    private string? _basic;
        private string? _premium;
        private string? _prepaid;

        private IDictionary<string, object> _additionalProperties;

        [JsonProperty("basic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Basic
        {
            get { return _basic; }
            set { _basic = value; }
        }

        [JsonProperty("premium", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Premium
        {
            get { return _premium; }
            set { _premium = value; }
        }

        [JsonProperty("prepaid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Prepaid
        {
            get { return _prepaid; }
            set { _prepaid = value; }
        }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
	    {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
	    }

	}
}
