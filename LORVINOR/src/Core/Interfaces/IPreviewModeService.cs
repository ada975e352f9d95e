/*
 * Preview-mode contract. Preview mode can be toggled, which reports success as a bool, and queried
 * for support and state. Two guards run an action or task with an optional message when preview
 * mode is enabled.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LORVINOR.Core.Interfaces
{
    public interface IPreviewModeService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> Toggle(bool isEnabled);

        bool IsPreviewModeSupported { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool IsPreviewModeEnabled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SuspendIfPreviewModeEnabled(Action action, string suspendMessage = null);

        /// <summary>
        /// The Func&lt;Task&gt; overload returns a Task, so callers can await the guarded async
        /// work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task SuspendIfPreviewModeEnabled(Func<Task> task, string suspendMessage = null);
    }
}
