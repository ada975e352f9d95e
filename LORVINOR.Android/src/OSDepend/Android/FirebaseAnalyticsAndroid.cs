/*
 * Forwards events and the user id to Firebase Analytics. The instance comes from the application
 * context, so no activity is needed.
 */
using System.Collections.Generic;
using Android.OS;
using Firebase.Analytics;

namespace LORVINOR.OSDepend.Android
{
    /// <summary>
    /// IFirebaseAnalytics over the Firebase Analytics SDK; event properties travel as string parameters.
    /// </summary>
    public class FirebaseAnalyticsAndroid : IFirebaseAnalytics
    {
        /// <summary>
        /// Fetched again on every access instead of being held in a field.
        /// </summary>
        private FirebaseAnalytics Analytics => FirebaseAnalytics.GetInstance(global::Android.App.Application.Context);

        public bool EnableFirebasePerformanceMonitoring { get; set; }

        public void TrackEvent(string eventName, Dictionary<string, string> properties)
        {
            var parameters = new Bundle();
            // A null dictionary still logs the event, with an empty bundle. Otherwise each entry
            // becomes one string parameter under its key.
            if (properties != null)
            {
                foreach (var property in properties)
                {
                    parameters.PutString(property.Key, property.Value);
                }
            }

            Analytics.LogEvent(eventName, parameters);
        }

        public void SetUserId(string userId)
        {
            Analytics.SetUserId(userId);
        }
    }
}
