/*
 * Notification counters kept per NotificationSource. The contract offers a parameterless getter, a
 * per-source getter, an update taking the new value, and a clear. Changes are announced through an
 * event carrying an int.
 */
using System;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Interfaces
{
    /// <summary>
    /// Sources whose counters are read and updated separately.
    /// </summary>
    public enum NotificationSource
    {
        Inbox,
        OverdueBalance,
        Billing
    }

    public interface INotificationCounterService
    {
        event EventHandler<int> NotificationCounterChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetNotificationCounter();

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetNotificationCounter(NotificationSource source);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateCounter(NotificationSource source, int newValue);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();

        /// <summary>
        /// A flag callers can set and read back, which names whether counter changes are paused.
        /// </summary>
        bool CounterChangesPaused { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
