namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// A marketing program's guest: the barcode and club of the guest pass (MarketingProgramSettingObject and MarketingProgramSettingsobject; no file held it).
    /// </summary>
    public partial class Prospect
    {
        [Newtonsoft.Json.JsonProperty("abcBarcode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AbcBarcode { get; set; }

        [Newtonsoft.Json.JsonProperty("galdalinClubId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GaldalinClubId { get; set; }
    }
}
