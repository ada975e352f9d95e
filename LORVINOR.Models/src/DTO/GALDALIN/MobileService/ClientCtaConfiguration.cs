namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Which remote call-to-action content the app shows (BffUserDetails.CtaConfiguration; no file held it).
    /// </summary>
    public partial class ClientCtaConfiguration
    {
        [Newtonsoft.Json.JsonProperty("homePage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public HomeConfiguration HomePage { get; set; }
    }
}
