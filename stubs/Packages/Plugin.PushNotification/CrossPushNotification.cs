// Stand-in for the Plugin.PushNotification package: registration with a push service. There is no push
// service here, so registering gives the device a local token (kept in the app's data folder) and says so
// on the console.
using System;
using System.IO;

namespace Plugin.PushNotification
{
    public interface IPushNotification
    {
        string Token { get; }

        /// <summary>Stores a new token (an empty one clears it); the app sets it, or leaves it null.</summary>
        Action<string> SaveToken { get; set; }

        void RegisterForPushNotifications();
    }

    public static class CrossPushNotification
    {
        public static IPushNotification Current { get; } = new LocalPushNotification();

        private sealed class LocalPushNotification : IPushNotification
        {
            private static string TokenPath
            {
                get
                {
                    var dir = Environment.GetEnvironmentVariable("LORVINOR_DATA_DIR");
                    if (string.IsNullOrEmpty(dir))
                        dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LORVINOR");
                    Directory.CreateDirectory(dir);
                    return Path.Combine(dir, "push-token.txt");
                }
            }

            /// <summary>Empty until the device has registered.</summary>
            public string Token => File.Exists(TokenPath) ? File.ReadAllText(TokenPath) : string.Empty;

            public Action<string> SaveToken { get; set; }

            public void RegisterForPushNotifications()
            {
                lock (this)
                {
                    if (string.IsNullOrEmpty(Token))
                        File.WriteAllText(TokenPath, Guid.NewGuid().ToString("N"));
                }
                Console.WriteLine("[phone] registered for push notifications");
            }
        }
    }
}
