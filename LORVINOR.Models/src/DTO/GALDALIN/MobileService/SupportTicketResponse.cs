namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Answer to a support ticket (IMobileService.CreateTicketAsync; no file held it); no caller reads a field, so it keeps what the server sends.
    /// </summary>
    public partial class SupportTicketResponse
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }
}
