/*
 * Maps the mobile service upgrade eligibility response onto the app's own model.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models.DTO.GALDALIN.MembershipService
{
    public static class MembershipServiceDTOExtensions
    {
        public static UpgradeEligibilityResponse Convert(this MobileService.UpgradeEligibilityResponse response)
        {
			// A null Eligible becomes false, and a null Reason leaves both reason fields null. The
			// offer id collection is assigned by reference, so both objects share it.
			return new UpgradeEligibilityResponse
			{
				CanUpgrade = response.Eligible.GetValueOrDefault(),
				ReasonCode = response.Reason?.Code,
				ReasonMessage = response.Reason?.Message,
				GaldalinOfferIds = response.GaldalinOfferIds
			};
        }

    }
}
