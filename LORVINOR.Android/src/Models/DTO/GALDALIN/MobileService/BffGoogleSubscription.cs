namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;

    /// <summary>
    /// A Google Play subscription, as the app sends it to be synced: the app's package, the
    /// purchase token the store issued and the subscription (product) id.
    /// </summary>
    public class BffGoogleSubscription : AbstractBffSubscription
    {
        [JsonProperty("packageName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PackageName { get; set; }

        [JsonProperty("purchaseToken", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PurchaseToken { get; set; }

        [JsonProperty("subscriptionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SubscriptionId { get; set; }

        [JsonProperty("vendorType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
        public BffGoogleSubscriptionVendorType? VendorType { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
        }

        public static BffGoogleSubscription FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BffGoogleSubscription>(data, new Newtonsoft.Json.JsonSerializerSettings());
        }
    }
}
