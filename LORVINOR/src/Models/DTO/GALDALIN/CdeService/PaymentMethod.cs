namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class PaymentMethod
    {
        private string _paymentMethodType;
        private string _paymentAccountId;
        private GaldalinCreditCardInfo _creditCardInfo;
        private GaldalinBankAccountInfo _bankAccountInfo;
        private System.Collections.ObjectModel.ObservableCollection<PaymentSlot> _slots;
        private System.Nullable<bool> _hardDeclined;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("paymentMethodType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PaymentMethodType
        {
            get { return _paymentMethodType; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _paymentMethodType = value; }
        }

        [Newtonsoft.Json.JsonProperty("paymentAccountId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PaymentAccountId
        {
            get { return _paymentAccountId; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _paymentAccountId = value; }
        }

        [Newtonsoft.Json.JsonProperty("creditCardInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GaldalinCreditCardInfo CreditCardInfo
        {
            get { return _creditCardInfo; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _creditCardInfo = value; }
        }

        [Newtonsoft.Json.JsonProperty("bankAccountInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GaldalinBankAccountInfo BankAccountInfo
        {
            get { return _bankAccountInfo; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _bankAccountInfo = value; }
        }

        [Newtonsoft.Json.JsonProperty("slots", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<PaymentSlot> Slots
        {
            get { return _slots; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _slots = value; }
        }

        [Newtonsoft.Json.JsonProperty("hardDeclined", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> HardDeclined
        {
            get { return _hardDeclined; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _hardDeclined = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PaymentMethod()
        {
        }
    }
}
