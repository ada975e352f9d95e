/*
 * Extension methods that check and map mobile-service referral and loyalty-dashboard data into
 * loyalty response objects. Validate accepts a referral only when it has a code, and Convert
 * copies fields across, turning missing counts into zero.
 */
using System;
using System.Linq;
namespace LORVINOR.Models.DTO.GALDALIN.LoyaltyService
{
    public static class LoyaltyServiceExtension
    {
        public static bool Validate(this LORVINOR.Models.DTO.GALDALIN.MobileService.UserReferrals response)
        {
            // Codes that are null, empty or whitespace-only, such as "  ", fail.
            return !string.IsNullOrWhiteSpace(response.ReferralCode);
        }

        public static ReferralResponse Convert(this LORVINOR.Models.DTO.GALDALIN.MobileService.UserReferrals response)
        {
            // Null counts become 0, so Redemptions null with UsagesRemaining 3 gives 0 and 3.
            return new ReferralResponse
            {
                Redemptions = response.Redemptions ?? 0,
                UsagesRemaining = response.UsagesRemaining ?? 0,
                ReferralCode = response.ReferralCode
            };
        }

        public static LoyaltyDashboardResponse Convert(this LORVINOR.Models.DTO.GALDALIN.MobileService.LoyaltyDashboardData response)
        {
            // ReferredUsers must be non-null, because Select throws on a null source; ToList
            // builds a new list for the response.
            return new LoyaltyDashboardResponse
            {
                PromotionCtaKey = response.PromotionCtaKey,
                ReferredUsers = response.ReferredUsers.Select(r => new ReferredUserResponse
                {
                    FirstName = r.FirstName,
                    LastName = r.LastName,
                    FreeMonth = r.FreeMonth,
                    JoinDate = r.JoinDate,
                    CurrentPromotion = r.CurrentPromotion,
                    PromotionName = r.PromotionName
                }).ToList()
            };
        }
    }
}
