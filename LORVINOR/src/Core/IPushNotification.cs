/*
 * Push-notification contract. It registers and unregisters the device, exposes the current token
 * and the handler that receives callbacks, and raises events when the token refreshes or a
 * notification arrives.
 */
using System;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core
{
    public interface IPushNotification
    {
        IPushNotificationHandler NotificationHandler { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RegisterForPushNotifications();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UnregisterForPushNotifications();

        string Token { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Settable callback that receives a token string; callers assign it to decide how tokens
        /// are saved.
        /// </summary>
        Action<string> SaveToken { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        event PushNotificationTokenEventHandler OnTokenRefresh;

        event PushNotificationDataEventHandler OnNotificationReceived;
    }
}
