using LORVINOR.Models.DTO.GALDALIN.MobileService;
namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BillingInfoDetails
    {
        private BffBillingInformation _billingInformation;
        private System.Nullable<System.DateTime> _nextBillingDate;
        private System.Nullable<decimal> _totalPastDueBalance;
        private System.Nullable<decimal> _nextDueAmount;
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("billingInformation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffBillingInformation BillingInformation
        {
            get { return _billingInformation; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _billingInformation = value; }
        }

        [Newtonsoft.Json.JsonProperty("nextBillingDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public System.Nullable<System.DateTime> NextBillingDate
        {
            get { return _nextBillingDate; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _nextBillingDate = value; }
        }

        [Newtonsoft.Json.JsonProperty("totalPastDueBalance", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<decimal> TotalPastDueBalance
        {
            get { return _totalPastDueBalance; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _totalPastDueBalance = value; }
        }

        [Newtonsoft.Json.JsonProperty("nextDueAmount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<decimal> NextDueAmount
        {
            get { return _nextDueAmount; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _nextDueAmount = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _additionalProperties = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BillingInfoDetails()
        {
        }
    }
}
