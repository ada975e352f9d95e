namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class GaldalinValidationStatus
    {
        private System.Collections.ObjectModel.ObservableCollection<GaldalinPaymentMethodStatus> _clubBilling;
        private System.Collections.ObjectModel.ObservableCollection<GaldalinPaymentMethodStatus> _alternatePayment;
        private System.Collections.ObjectModel.ObservableCollection<GaldalinPaymentMethodStatus> _cardOnFile;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("clubBilling", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<GaldalinPaymentMethodStatus> ClubBilling
        {
            get { return _clubBilling; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _clubBilling = value; }
        }

        [Newtonsoft.Json.JsonProperty("alternatePayment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<GaldalinPaymentMethodStatus> AlternatePayment
        {
            get { return _alternatePayment; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _alternatePayment = value; }
        }

        [Newtonsoft.Json.JsonProperty("cardOnFile", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType = typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public System.Collections.ObjectModel.ObservableCollection<GaldalinPaymentMethodStatus> CardOnFile
        {
            get { return _cardOnFile; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _cardOnFile = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GaldalinValidationStatus()
        {
        }
    }
}
