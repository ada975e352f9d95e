/*
 * Support request categories; Unknown comes last (9), so the default value is CoolIdeasForApp (0).
 */
namespace LORVINOR.Models
{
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
        Other,
        Unknown
    }
}
