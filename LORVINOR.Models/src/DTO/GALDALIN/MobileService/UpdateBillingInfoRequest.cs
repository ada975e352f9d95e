namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// New billing data, encrypted with the server's public key (IMobileService.UpdateBillingInfoAsync; no file held it).
    /// </summary>
    public partial class UpdateBillingInfoRequest
    {
        [Newtonsoft.Json.JsonProperty("encryptedData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EncryptedData { get; set; }
    }
}
