namespace LORVINOR.Models
{
    /// <summary>
    /// Represents the state of a request to link a user account to a membership.
    /// </summary>
    public enum MembershipLinkingResult
    {
        /// <summary>
        /// Outcomes of linking an account to a membership; Timeout is kept apart from ServerError
        /// and UnknownFailure.
        /// </summary>
        Success,
        MembershipNotFound,
        MembershipAlreadyLinked,
        MembershipInactive,
        ServerError,
        Timeout,
        UnknownFailure,
        Exception,
        InvalidUserEmail,
        LinkingError
    }
}
