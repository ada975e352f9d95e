namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffPrimaryBillingBankAccount
    {
        private string _draftAccountFirstName;
        private string _draftAccountLastName;
        private string _draftAccountRoutingNumber;
        private string _draftAccountNumber;
        private string _draftAccountNumberLastFour;
        private string _draftAccountType;
        private string _draftAccountBankName;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("draftAccountFirstName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountFirstName
        {
            get { return _draftAccountFirstName; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _draftAccountFirstName = value; }
        }

        [Newtonsoft.Json.JsonProperty("draftAccountLastName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountLastName
        {
            get { return _draftAccountLastName; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _draftAccountLastName = value; }
        }

        [Newtonsoft.Json.JsonProperty("draftAccountRoutingNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountRoutingNumber
        {
            get { return _draftAccountRoutingNumber; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _draftAccountRoutingNumber = value; }
        }

        [Newtonsoft.Json.JsonProperty("draftAccountNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountNumber
        {
            get { return _draftAccountNumber; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _draftAccountNumber = value; }
        }

        [Newtonsoft.Json.JsonProperty("draftAccountNumberLastFour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountNumberLastFour
        {
            get { return _draftAccountNumberLastFour; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _draftAccountNumberLastFour = value; }
        }

        [Newtonsoft.Json.JsonProperty("draftAccountType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountType
        {
            get { return _draftAccountType; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _draftAccountType = value; }
        }

        [Newtonsoft.Json.JsonProperty("draftAccountBankName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountBankName
        {
            get { return _draftAccountBankName; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _draftAccountBankName = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BffPrimaryBillingBankAccount()
        {
        }
    }
}
