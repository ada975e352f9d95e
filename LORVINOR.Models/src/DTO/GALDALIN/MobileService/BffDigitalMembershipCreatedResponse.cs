namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Answer to a subscription sync (IMobileService.SubscriptionSyncAsync; no file held it): the member's and the subscription's status.
    /// </summary>
    public partial class BffDigitalMembershipCreatedResponse
    {
        [Newtonsoft.Json.JsonProperty("memberStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffDigitalMembershipCreatedResponseMemberStatus? MemberStatus { get; set; }

        [Newtonsoft.Json.JsonProperty("subscriptionStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BffDigitalMembershipCreatedResponseSubscriptionStatus? SubscriptionStatus { get; set; }
    }
}
