namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// A screenshot sent with a support ticket (SupportTicketRequest.Image; no file held it).
    /// </summary>
    public partial class SupportTicketImage
    {
        [Newtonsoft.Json.JsonProperty("file", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public byte[] File { get; set; }

        [Newtonsoft.Json.JsonProperty("requestType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SupportTicketImageTypes? RequestType { get; set; }
    }
}
