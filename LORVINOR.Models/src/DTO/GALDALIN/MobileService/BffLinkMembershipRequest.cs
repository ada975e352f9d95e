namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Links a membership to the account (IMobileService.LinkMembershipAsync; no file held it).
    /// </summary>
    public partial class BffLinkMembershipRequest
    {
        [Newtonsoft.Json.JsonProperty("membership", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MembershipToLink Membership { get; set; }
    }
}
