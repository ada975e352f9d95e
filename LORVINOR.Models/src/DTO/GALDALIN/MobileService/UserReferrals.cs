/*
 * The member's referral code, how many times it has been redeemed, and how many uses remain, as
 * read from the server's JSON.
 */
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The member's referral code and its use (IMobileService.GetUserReferralsAsync; no file held it).
    /// </summary>
    public partial class UserReferrals
    {
        [Newtonsoft.Json.JsonProperty("referralCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReferralCode { get; set; }

        /// <summary>
        /// Both counts are nullable: null means the reply held no value for the field, which a
        /// caller should not read as zero.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("redemptions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Redemptions { get; set; }

        [Newtonsoft.Json.JsonProperty("usagesRemaining", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? UsagesRemaining { get; set; }
    }
}
