namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    using System.Collections.Generic;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffBaseMembershipInvoice
    {
        private string _amount;
        private bool? _inPaymentDraftPeriod;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("amount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Amount { get { return _amount; } set { _amount = value; } }

        [Newtonsoft.Json.JsonProperty("inPaymentDraftPeriod", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? InPaymentDraftPeriod { get { return _inPaymentDraftPeriod; } set { _inPaymentDraftPeriod = value; } }
        
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get { return _additionalProperties; } set { _additionalProperties = value; } }
    }
}
