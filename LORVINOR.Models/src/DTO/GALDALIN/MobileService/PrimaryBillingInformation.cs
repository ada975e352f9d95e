/*
 * Billing details the member enters: a payment method type with a card object, a bank account
 * object, or both. Nulls are omitted, so an object left unset does not appear in the JSON at all.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The billing data the member enters, serialized and encrypted into UpdateBillingInfoRequest.EncryptedData (no file held it).
    /// </summary>
    public partial class PrimaryBillingInformation
    {
        /// <summary>
        /// A plain string; nothing here ties its value to which of CreditCard and BankAccount is
        /// set.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("paymentMethodType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PaymentMethodType { get; set; }

        [Newtonsoft.Json.JsonProperty("creditCard", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AbcPrimaryBillingCreditCard CreditCard { get; set; }

        [Newtonsoft.Json.JsonProperty("bankAccount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AbcPrimaryBillingBankAccount BankAccount { get; set; }
    }
}
