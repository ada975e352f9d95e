/*
 * Receives callbacks when login completes, with its status, and on logout.
 */
namespace LORVINOR.Core
{
    public interface IAuthenticationManagerDelegate
    {
        void OnLoginCompleted(LoginCompletionStatus status);

        void OnLogOut();
    }
}
