/*
 * Maps the billing JSON object onto three optional properties through Newtonsoft attributes, each
 * bound to its camel-case JSON name; the class is partial, so other declarations can add members.
 */
namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    /// <summary>
    /// The member's billing account on file (BillingInfoDetails.BillingInformation; no file held it).
    /// </summary>
    public partial class BffBillingInformation
    {
        /// <summary>
        /// A property left null is omitted when serialized, and a missing key leaves it null on
        /// reading.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("paymentMethodType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PaymentMethodType { get; set; }

        [Newtonsoft.Json.JsonProperty("creditCard", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffPrimaryBillingCreditCard CreditCard { get; set; }

        [Newtonsoft.Json.JsonProperty("bankAccount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffPrimaryBillingBankAccount BankAccount { get; set; }
    }
}
