/*
 * Callback contract for push notifications: an error message, an action or open carrying a
 * NotificationResponse, and a received payload.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core
{
    public interface IPushNotificationHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnError(string error);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAction(NotificationResponse response);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnOpened(NotificationResponse response);

        /// <summary>
        /// The payload is keyed by string with untyped values, so a handler must cast each value it
        /// reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnReceived(IDictionary<string, object> parameters);
    }
}
