namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffStandardFee
    {
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.Amount? _monthly;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.Amount? _yearly;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.Amount? _startup;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.AmountWithBillingAndDisplay? _recurrently;
        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [Newtonsoft.Json.JsonProperty("monthly", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.Amount? Monthly
        {
            get { return _monthly; }
            set { _monthly = value; }
        }

        [Newtonsoft.Json.JsonProperty("yearly", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.Amount? Yearly
        {
            get { return _yearly; }
            set { _yearly = value; }
        }

        [Newtonsoft.Json.JsonProperty("startup", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.Amount? Startup
        {
            get { return _startup; }
            set { _startup = value; }
        }

        [Newtonsoft.Json.JsonProperty("recurrently", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.AmountWithBillingAndDisplay? Recurrently
        {
            get { return _recurrently; }
            set { _recurrently = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }

}
