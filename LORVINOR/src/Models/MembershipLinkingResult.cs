/*
 * Linking outcomes; Success is 0, so an unset value reads as Success.
 */
namespace LORVINOR.Models
{
    public enum MembershipLinkingResult
    {
        Success,
        MembershipNotFound,
        MembershipAlreadyLinked,
        MembershipInactive,
        ServerError,
        Timeout,
        UnknownFailure
    }
}
