
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;
    using Realms;
    using LORVINOR.Utilities;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public class BffAppleSubscription : AbstractBffSubscription
    {
        [JsonProperty("latestReceipt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LatestReceipt { get; set; }

        [JsonProperty("vendorType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public BffAppleSubscriptionVendorType? VendorType { get; set; }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffAppleSubscription FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffAppleSubscription>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
