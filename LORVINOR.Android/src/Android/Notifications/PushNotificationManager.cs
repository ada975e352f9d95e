using System.Collections.Generic;
using Android.App;
using Android.Content;
using LORVINOR.Core;

namespace Plugin.PushNotification
{
    /// <summary>
    /// The push plugin's Android entry point, over the handler contract the core holds
    /// (LORVINOR.Core.IPushNotificationHandler): it keeps the handler and the notification settings, and
    /// hands a notification that opened the app (the intent's extras) to the handler.
    /// </summary>
    public static class PushNotificationManager
    {
        public static string DefaultNotificationChannelId { get; set; } = "PushNotificationChannel";
        public static string DefaultNotificationChannelName { get; set; } = "General";
        public static int IconResource { get; set; }
        public static global::Android.Graphics.Color Color { get; set; }
        public static IPushNotificationHandler NotificationHandler { get; private set; }

        public static void Initialize(Context context, IPushNotificationHandler pushNotificationHandler, bool resetToken, bool createDefaultNotificationChannel = true, bool autoRegistration = true)
        {
            NotificationHandler = pushNotificationHandler;
        }

        public static void ProcessIntent(Activity activity, Intent intent, bool enableDelayedResponse = true)
        {
            var extras = intent?.Extras;
            if (extras == null || extras.IsEmpty)
            {
                return;
            }

            var data = new Dictionary<string, object>();
            foreach (var key in extras.KeySet())
            {
                data[key] = extras.Get(key)?.ToString();
            }

            NotificationHandler?.OnOpened(new NotificationResponse(data));
        }
    }

    /// <summary>
    /// The plugin's handler: every callback does nothing unless overridden; a received payload
    /// would be posted to the notification tray by the system's push service.
    /// </summary>
    public class DefaultPushNotificationHandler : IPushNotificationHandler
    {
        public virtual void OnError(string error)
        {
        }

        public virtual void OnAction(NotificationResponse response)
        {
        }

        public virtual void OnOpened(NotificationResponse response)
        {
        }

        public virtual void OnReceived(IDictionary<string, object> parameters)
        {
        }
    }
}
