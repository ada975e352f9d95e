using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class OffersPage
	{
	    private string? _en;
        private string? _es;
        
        private IDictionary<string, object> _additionalProperties;


        [JsonProperty("en", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? En
        {
            get { return _en; }
            set { _en = value; }
        }

        [JsonProperty("es", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? Es
        {
            get { return _es; }
            set { _es = value; }
        }

        [JsonExtensionData]
		public IDictionary<string, object> AdditionalProperties
		{
			get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
			set { _additionalProperties = value; }
		}

	}
}
