using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;


    /// <summary>
    /// Monetary amount with currency and taxes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class Amount 
    {
        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("amount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Amount1 { get; set; }

        /// <summary>
        /// Gets or sets the currencyUnit.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("currencyUnit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CurrencyUnit { get; set; }

        /// <summary>
        /// Gets or sets the tax.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("tax", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Tax { get; set; }

        /// <summary>
        /// Gets or sets the total.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("total", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Total { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Amount FromJson(string data)
        {
            return JsonConvert.DeserializeObject<Amount>(data, new JsonSerializerSettings());
        }
    }
}
