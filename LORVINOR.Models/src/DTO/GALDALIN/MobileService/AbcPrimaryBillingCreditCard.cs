using Newtonsoft.Json;

namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    using Newtonsoft.Json;


    /// <summary>
    /// The draft billing method data.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class AbcPrimaryBillingCreditCard 
    {
        /// <summary>
        /// Gets or sets the creditCardAccountNumber.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("creditCardAccountNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardAccountNumber { get; set; }

        /// <summary>
        /// Gets or sets the creditCardAccountNumberLastFour.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("creditCardAccountNumberLastFour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardAccountNumberLastFour { get; set; }

        /// <summary>
        /// Gets or sets the creditCardExpMonth.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("creditCardExpMonth", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardExpMonth { get; set; }

        /// <summary>
        /// Gets or sets the creditCardExpYear.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("creditCardExpYear", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardExpYear { get; set; }

        /// <summary>
        /// Gets or sets the creditCardFirstName.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("creditCardFirstName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardFirstName { get; set; }

        /// <summary>
        /// Gets or sets the creditCardLastName.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("creditCardLastName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardLastName { get; set; }

        /// <summary>
        /// Gets or sets the creditCardPostalCode.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("creditCardPostalCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardPostalCode { get; set; }

        /// <summary>
        /// Gets or sets the creditCardType.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("creditCardType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CreditCardType { get; set; }
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
        }


        /// <summary>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static AbcPrimaryBillingCreditCard FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AbcPrimaryBillingCreditCard>(data, new JsonSerializerSettings());
        }
    }
}
