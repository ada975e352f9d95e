using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ClubLinks
    {
        private OffersPage? _offersPage;
        private string? _preSaleSoonFormLink;

        private IDictionary<string, object> _additionalProperties;


        [JsonProperty("offersPage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OffersPage? OffersPage
        {
            get { return _offersPage; }
            set { _offersPage = value; }
        }

        [JsonProperty("preSaleSoonFormLink", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string? PreSaleSoonFormLink
        {
            get { return _preSaleSoonFormLink; }
            set { _preSaleSoonFormLink = value; }
        }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

    }
}
