/*
 * Controls when command execution is blocked, through tracked blocking tasks, suspend and resume
 * calls, and registered ExtendedCommand instances. IsBlocked can take a minimum number of
 * milliseconds between executions.
 */
using System.Threading.Tasks;

namespace LORVINOR.Forms
{
    public interface IExecutionDelegate
    {
        void TrackBlockingTask(Task t);
        bool IsBlocked(int? minimumMillisecondsBetweenExecutions = null);
        void SuspendOperations();
        void ResumeOperations();
        void RegisterCommand(ExtendedCommand command);
        void ReevaluateBlockedStatus();
    }
}
