using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffSingleOffer
    {
        [JsonProperty("amenities", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ObservableCollection<string> Amenities { get; set; }

        [JsonProperty("details", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BffSingleOfferDetails Details { get; set; }

        [JsonProperty("fees", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BffOfferFeeBffStandardFee Fees { get; set; }

        [JsonProperty("galdalinOfferId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GaldalinOfferId { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        public static BffSingleOffer FromJson(string data) => JsonConvert.DeserializeObject<BffSingleOffer>(data, new JsonSerializerSettings());
    }
}
