/*
 * Screens a setting can apply to; Unknown is zero and so is the default value.
 */
namespace LORVINOR.Core
{
    public enum ScreenToApply
    {
        Unknown,
        MembershipBenefits,
        UpgradeToBlackCard,
        ClubDetails,
        ReviewOffers,
        ConfirmClub,
        FindAClubV2,
        ClubInfo,
        ClubPreRegistration
    }
}
