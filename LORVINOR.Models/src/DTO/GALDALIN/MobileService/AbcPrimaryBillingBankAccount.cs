using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;


    /// <summary>
    /// The draft billing method data for a bank account.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AbcPrimaryBillingBankAccount
    {
        /// <summary>
        /// Gets or sets the draftAccountBankName.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("draftAccountBankName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountBankName { get; set; }

        /// <summary>
        /// Gets or sets the draftAccountFirstName.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("draftAccountFirstName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountFirstName { get; set; }

        /// <summary>
        /// Gets or sets the draftAccountLastName.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("draftAccountLastName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountLastName { get; set; }

        /// <summary>
        /// Gets or sets the draftAccountNumber.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("draftAccountNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountNumber { get; set; }

        /// <summary>
        /// Gets or sets the draftAccountNumberLastFour.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("draftAccountNumberLastFour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountNumberLastFour { get; set; }

        /// <summary>
        /// Gets or sets the draftAccountRoutingNumber.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("draftAccountRoutingNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountRoutingNumber { get; set; }

        /// <summary>
        /// Gets or sets the draftAccountType.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("draftAccountType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DraftAccountType { get; set; }


        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AbcPrimaryBillingBankAccount FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AbcPrimaryBillingBankAccount>(data, new JsonSerializerSettings());
        }
    }
}
