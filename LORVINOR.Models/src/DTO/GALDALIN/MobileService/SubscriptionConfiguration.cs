/*
 * One subscription product as the server describes it: a store product id for each of the two app
 * stores, a description and a list of benefits.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The store products of the digital subscription (IMobileService.GetSubscriptionConfigurationAsync; no file held it).
    /// </summary>
    public partial class SubscriptionConfiguration
    {
        [Newtonsoft.Json.JsonProperty("appleSubscriptionId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AppleSubscriptionId { get; set; }

        [Newtonsoft.Json.JsonProperty("googleSubscriptionId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GoogleSubscriptionId { get; set; }

        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Starts as an empty collection, so it is not null when the JSON lacks the key or holds
        /// null for it; with Newtonsoft's default object creation handling, the incoming items are
        /// added to this same collection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("benefits", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<string> Benefits { get; set; } = new System.Collections.ObjectModel.ObservableCollection<string>();
    }
}
