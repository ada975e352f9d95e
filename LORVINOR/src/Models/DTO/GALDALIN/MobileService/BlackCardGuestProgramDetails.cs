namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The Black Card guest program (type BLACK_CARD_GUEST of MarketingProgramSettingObject; no file held it).
    /// </summary>
    public partial class BlackCardGuestProgramDetails : MarketingProgramSettingObject
    {
        [Newtonsoft.Json.JsonProperty("configuration", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Prospect Configuration { get; set; }
    }
}
