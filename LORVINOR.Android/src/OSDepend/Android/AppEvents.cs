/*
 * Each call gets the Firebase Analytics instance for the activity passed in at construction and
 * logs one event at once. The sign_up event carries an empty bundle.
 */
using Android.App;
using Android.OS;
using Firebase.Analytics;

namespace LORVINOR.OSDepend.Android
{
    /// <summary>
    /// Conversion events, logged as the analytics SDK's standard sign-up and purchase events.
    /// </summary>
    public class AppEvents : IAppEvents
    {
        private readonly Activity activity;

        public AppEvents(Activity activity)
        {
            this.activity = activity;
        }

        public void CompletedRegistration()
        {
            FirebaseAnalytics.GetInstance(activity).LogEvent("sign_up", new Bundle());
        }

        public void PurchasesDigitalMembership()
        {
            var parameters = new Bundle();
            // The purchase event carries only item_category; no value or currency parameter is
            // sent.
            parameters.PutString("item_category", "digital_membership");
            FirebaseAnalytics.GetInstance(activity).LogEvent("purchase", parameters);
        }
    }
}
