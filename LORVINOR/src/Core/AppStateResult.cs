/*
 * Carries the state that Run moves to next; a null NextState ends the run loop.
 */
namespace LORVINOR.Core
{
    public class AppStateResult
    {
        public AppState NextState { get; internal set; }
    }
}
