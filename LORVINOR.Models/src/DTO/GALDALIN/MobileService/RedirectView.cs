namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Where the dashboard call to action points (IMobileService.GetDashboardCallToActionContentAsync; no file held it).
    /// </summary>
    public partial class RedirectView
    {
        [Newtonsoft.Json.JsonProperty("url", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Url { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }
}
