/*
 * Holds a promotion call-to-action key and the users this member referred.
 */
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public class LoyaltyDashboardResponse
    {
        public string PromotionCtaKey { get; set; }
        public List<ReferredUserResponse> ReferredUsers { get; set; }
    }
}
