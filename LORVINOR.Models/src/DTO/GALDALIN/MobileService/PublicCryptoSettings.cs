namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The server's public key and its signature, for encrypting billing data (IMobileService.GetPublicCryptoSettingsAsync; no file held it).
    /// </summary>
    public partial class PublicCryptoSettings
    {
        [Newtonsoft.Json.JsonProperty("key", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Key { get; set; }

        [Newtonsoft.Json.JsonProperty("signature", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Signature { get; set; }
    }
}
