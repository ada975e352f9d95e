namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class AmountWithBillingAndDisplay
    {
        private string? _amount;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.BillingAndDisplayFrequency? _frequency;
        private string? _displayAmount;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.BillingAndDisplayFrequency? _displayFrequency;
        private string? _displayStrikeThroughAmount;
        private string? _currencyUnit;

        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [Newtonsoft.Json.JsonProperty("amount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        [Newtonsoft.Json.JsonProperty("frequency", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Utilities.DefaultEnumConverter))]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.BillingAndDisplayFrequency? Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        [Newtonsoft.Json.JsonProperty("displayAmount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? DisplayAmount
        {
            get { return _displayAmount; }
            set { _displayAmount = value; }
        }

        [Newtonsoft.Json.JsonProperty("displayFrequency", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(global::LORVINOR.Utilities.DefaultEnumConverter))]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.BillingAndDisplayFrequency? DisplayFrequency
        {
            get { return _displayFrequency; }
            set { _displayFrequency = value; }
        }

        [Newtonsoft.Json.JsonProperty("displayStrikeThroughAmount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? DisplayStrikeThroughAmount
        {
            get { return _displayStrikeThroughAmount; }
            set { _displayStrikeThroughAmount = value; }
        }

        [Newtonsoft.Json.JsonProperty("currencyUnit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? CurrencyUnit
        {
            get { return _currencyUnit; }
            set { _currencyUnit = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }

}
