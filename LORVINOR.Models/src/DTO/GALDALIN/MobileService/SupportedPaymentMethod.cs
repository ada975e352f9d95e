namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// One payment method a club takes, by its billing-system code (PaymentMethods.SupportedPaymentMethods; no file held it).
    /// </summary>
    public partial class SupportedPaymentMethod
    {
        [Newtonsoft.Json.JsonProperty("abcCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AbcCode { get; set; }
    }
}
