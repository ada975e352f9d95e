using Newtonsoft.Json;
using LORVINOR.Utilities;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The amount object with billing and display properties.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AmountWithBillingAndDisplay 
    {
        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("amount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Amount { get; set; }

        /// <summary>
        /// Gets or sets the currencyUnit.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("currencyUnit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CurrencyUnit { get; set; }

        /// <summary>
        /// Gets or sets the displayAmount.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("displayAmount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayAmount { get; set; }

        /// <summary>
        /// Gets or sets the displayFrequency.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("displayFrequency", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DefaultEnumConverter))]
        public BillingAndDisplayFrequency? DisplayFrequency { get; set; }

        /// <summary>
        /// Gets or sets the displayStrikeThroughAmount.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("displayStrikeThroughAmount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayStrikeThroughAmount { get; set; }

        /// <summary>
        /// Gets or sets the frequency.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("frequency", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(DefaultEnumConverter))]
        public BillingAndDisplayFrequency? Frequency { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AmountWithBillingAndDisplay FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AmountWithBillingAndDisplay>(data, new JsonSerializerSettings());
        }
    }
}
