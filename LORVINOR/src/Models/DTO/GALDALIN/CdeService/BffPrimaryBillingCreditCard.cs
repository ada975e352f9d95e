namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffPrimaryBillingCreditCard
    {
        private string _creditCardFirstName;
        private string _creditCardLastName;
        private string _creditCardType;
        private string _creditCardAccountNumber;
        private string _creditCardAccountNumberLastFour;
        private string _creditCardExpMonth;
        private string _creditCardExpYear;
        private string _creditCardPostalCode;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonProperty("creditCardFirstName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardFirstName
        {
            get { return _creditCardFirstName; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardFirstName = value; }
        }

        [Newtonsoft.Json.JsonProperty("creditCardLastName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardLastName
        {
            get { return _creditCardLastName; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardLastName = value; }
        }

        [Newtonsoft.Json.JsonProperty("creditCardType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardType
        {
            get { return _creditCardType; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardType = value; }
        }

        [Newtonsoft.Json.JsonProperty("creditCardAccountNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardAccountNumber
        {
            get { return _creditCardAccountNumber; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardAccountNumber = value; }
        }

        [Newtonsoft.Json.JsonProperty("creditCardAccountNumberLastFour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardAccountNumberLastFour
        {
            get { return _creditCardAccountNumberLastFour; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardAccountNumberLastFour = value; }
        }

        [Newtonsoft.Json.JsonProperty("creditCardExpMonth", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardExpMonth
        {
            get { return _creditCardExpMonth; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardExpMonth = value; }
        }

        [Newtonsoft.Json.JsonProperty("creditCardExpYear", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardExpYear
        {
            get { return _creditCardExpYear; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardExpYear = value; }
        }

        [Newtonsoft.Json.JsonProperty("creditCardPostalCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardPostalCode
        {
            get { return _creditCardPostalCode; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardPostalCode = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BffPrimaryBillingCreditCard()
        {
        }
    }
}
