namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BffSingleOffer
    {
        private string? _galdalinOfferId;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.BffSingleOfferDetails? _details;
        private global::LORVINOR.Models.DTO.GALDALIN.MobileService.BffOfferFeeBffStandardFee? _fees;
        private System.Collections.ObjectModel.ObservableCollection<string>? _amenities;

        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [Newtonsoft.Json.JsonProperty("galdalinOfferId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public string? GaldalinOfferId
        {
            get { return _galdalinOfferId; }
            set { _galdalinOfferId = value; }
        }

        [Newtonsoft.Json.JsonProperty("details", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.BffSingleOfferDetails? Details
        {
            get { return _details; }
            set { _details = value; }
        }

        [Newtonsoft.Json.JsonProperty("fees", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public global::LORVINOR.Models.DTO.GALDALIN.MobileService.BffOfferFeeBffStandardFee? Fees
        {
            get { return _fees; }
            set { _fees = value; }
        }

        [Newtonsoft.Json.JsonProperty("amenities", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public System.Collections.ObjectModel.ObservableCollection<string>? Amenities
        {
            get { return _amenities; }
            set { _amenities = value; }
        }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }

}
