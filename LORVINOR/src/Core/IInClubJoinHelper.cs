/*
 * Reads the in-club join flag and records whether the join flow has run.
 */
using System.Threading.Tasks;

namespace LORVINOR.Core
{
    public interface IInClubJoinHelper
    {
        Task<bool> GetInClubJoinFlag();

        void SaveClubJoinState(bool joinFlowExecuted = false);

        bool IsJoinFlowExecuted();
    }
}
