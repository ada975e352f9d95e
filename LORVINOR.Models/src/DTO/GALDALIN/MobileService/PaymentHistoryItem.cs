/*
 * One payment line, read from a payment history reply and also sent back inside a payment report
 * request. A field that the JSON lacks or holds as null stays null, and a null field is omitted
 * when written.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// One payment of the payment history (PaymentHistoryResponse.Payments, PaymentHistoryReportRequest.Payments; no file held it).
    /// </summary>
    public partial class PaymentHistoryItem
    {
        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("date", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? Date { get; set; }

        /// <summary>
        /// Amount and the two fees are separate nullable doubles; no total is computed here, so a
        /// caller adding them must decide what a null counts as.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("amount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Amount { get; set; }

        [Newtonsoft.Json.JsonProperty("lateFee", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? LateFee { get; set; }

        [Newtonsoft.Json.JsonProperty("serviceFee", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? ServiceFee { get; set; }
    }
}
