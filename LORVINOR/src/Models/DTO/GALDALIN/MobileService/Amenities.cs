using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Amenities
    {
        private ObservableCollection<string>? _basic;
        private ObservableCollection<string>? _premium;
        private ObservableCollection<string>? _digital;
        private ObservableCollection<string>? _basicPlus;
        private ObservableCollection<string>? _premiumPlus;

        private IDictionary<string, object> _additionalProperties;


        [JsonProperty("basic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string>? Basic
        {
            get { return _basic; }
            set { _basic = value; }
        }

        [JsonProperty("premium", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string>? Premium
        {
            get { return _premium; }
            set { _premium = value; }
        }

        [JsonProperty("digital", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string>? Digital
        {
            get { return _digital; }
            set { _digital = value; }
        }

        [JsonProperty("basicPlus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string>? BasicPlus
        {
            get { return _basicPlus; }
            set { _basicPlus = value; }
        }

        [JsonProperty("premiumPlus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string>? PremiumPlus
        {
            get { return _premiumPlus; }
            set { _premiumPlus = value; }
        }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

    }
}
