/*
 * Holds a referral code with its redemption count and remaining uses.
 */
namespace LORVINOR.Models
{
    public class ReferralResponse
    {
        public string ReferralCode { get; set; }

        public int Redemptions { get; set; }

        public int UsagesRemaining { get; set; }
    }
}
