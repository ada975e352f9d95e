namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The digital day pass program (type DIGITAL_DAY_PASS of MarketingProgramSettingObject; no file held it).
    /// </summary>
    public partial class DayPassProgramDetails : MarketingProgramSettingObject
    {
        [Newtonsoft.Json.JsonProperty("configuration", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Prospect Configuration { get; set; }
    }
}
