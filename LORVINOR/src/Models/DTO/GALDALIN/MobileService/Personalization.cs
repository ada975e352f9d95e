namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Personalization of a response (no file held it); no caller reads a field, so it keeps what the server sends.
    /// </summary>
    public partial class Personalization
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }
}
