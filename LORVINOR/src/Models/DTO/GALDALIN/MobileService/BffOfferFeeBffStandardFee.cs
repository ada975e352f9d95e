namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffOfferFeeBffStandardFee
    {
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.BffStandardFee? _standard;
        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [Newtonsoft.Json.JsonProperty("standard", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.BffStandardFee? Standard
        {
            get { return _standard; }
            set { _standard = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }

}
