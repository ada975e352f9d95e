using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;



namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class GaldalinPaymentHistoryItem 
    {
        private string _description;
        private decimal? _totalAmount;
        private decimal? _tax;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get => _description; set => _description = value; }

        /// <summary>
        /// Gets or sets the total amount.
        /// </summary>
        [JsonProperty("totalAmount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? TotalAmount { get => _totalAmount; set => _totalAmount = value; }

        /// <summary>
        /// Gets or sets the tax.
        /// </summary>
        [JsonProperty("tax", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Tax { get => _tax; set => _tax = value; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }
}
