namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// When the member last saw the perks (IMobileService.SendPerkLastSeenAsync; no file held it).
    /// </summary>
    public partial class PerkLastSeen
    {
        [Newtonsoft.Json.JsonProperty("lastSeen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? LastSeen { get; set; }
    }
}
