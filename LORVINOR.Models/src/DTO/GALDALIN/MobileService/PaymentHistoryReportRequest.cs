/*
 * Body of the POST that yields a payment history report file: the member's name, agreement number,
 * home club and postal address, a membership id, a date range and the payments to list.
 * MobileService.GeneratePaymentReportAsync sends it through SendFileAsync, so the answer is a
 * stream, not JSON. A property left null is omitted from the body.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Asks for the payment history report of a membership (IMobileService.GeneratePaymentReportAsync; no file held it).
    /// </summary>
    public partial class PaymentHistoryReportRequest
    {
        /// <summary>
        /// Name is one plain string here, not split into first and last name as in
        /// SupportTicketRequest.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("agreementNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AgreementNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("homeClub", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HomeClub { get; set; }

        [Newtonsoft.Json.JsonProperty("addressLine", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AddressLine { get; set; }

        [Newtonsoft.Json.JsonProperty("city", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string City { get; set; }

        [Newtonsoft.Json.JsonProperty("state", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string State { get; set; }

        [Newtonsoft.Json.JsonProperty("postalCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PostalCode { get; set; }

        [Newtonsoft.Json.JsonProperty("galdalinMembershipId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinMembershipId { get; set; }

        /// <summary>
        /// DateFrom and DateTo are written by the serializer settings as part of the body; nothing
        /// here checks that DateFrom is not after DateTo.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dateFrom", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DateFrom { get; set; }

        [Newtonsoft.Json.JsonProperty("dateTo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DateTo { get; set; }

        /// <summary>
        /// The caller supplies the payment lines. A null collection is omitted entirely, while an
        /// empty one is sent as an empty JSON array.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("payments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<PaymentHistoryItem> Payments { get; set; }
    }
}
