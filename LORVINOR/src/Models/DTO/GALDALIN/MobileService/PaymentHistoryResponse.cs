using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;



namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class PaymentHistoryResponse 
    {
        private ObservableCollection<PaymentHistoryItem> _payments;

        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Gets or sets the payments.
        /// </summary>
        [JsonProperty("payments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<PaymentHistoryItem> Payments { get => _payments; set => _payments = value; }

        [JsonProperty("hasNext", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasNext { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get => _additionalProperties; set => _additionalProperties = value; }
    }
}
