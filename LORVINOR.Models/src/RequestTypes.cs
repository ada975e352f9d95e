namespace LORVINOR.Models
{
    /// <summary>
    /// Represents the various types of help requests that clients can submit.
    /// </summary>
    public enum RequestTypes
    {
        CoolIdeasForApp,
        ProblemLoggingIn,
        ProblemWithWorkouts,
        ProblemWithSessions,
        ProblemWithProfile,
        ProblemLinkingMembership,
        ProblemLoggingActivity,
        ProblemWithDashboard,
        /// <summary>
        /// Other is the member's own catch-all choice, while Unknown is a separate value for a
        /// request type that was not given.
        /// </summary>
        Other, // this is the catch-all
        Unknown
    }
}
