namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The HSS2024 program (type HSS2024 of MarketingProgramSettingObject; no file held it).
    /// </summary>
    public partial class HSS2024ProgramDetails : MarketingProgramSettingObject
    {
        [Newtonsoft.Json.JsonProperty("configuration", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Prospect Configuration { get; set; }
    }
}
