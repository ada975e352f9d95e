/*
 * Background service that completes a migration login from the intent's callback extra. On success
 * it brings MainActivity forward with IsMigratingUser set.
 */
using Android.App;
using Android.Content;
using LORVINOR.Core;

namespace LORVINOR.Android
{
    [Service]
    public class MigrateIntentService : IntentService
    {
        protected override void OnHandleIntent(Intent intent)
        {
            var callback = intent.GetStringExtra("callback");

            // Blocks until the async call completes; IntentService runs OnHandleIntent on a worker
            // thread, not the main thread.
            var authenticationSuccessful = AuthenticationManager.ProcessFailedLoginForMigration(callback).GetAwaiter().GetResult();

            if (authenticationSuccessful)
            {
                var mainActivityIntent = new Intent(this, typeof(MainActivity));
                mainActivityIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                mainActivityIntent.PutExtra("IsMigratingUser", true);
                // Starting an activity from a service context requires NewTask. ClearTop with
                // SingleTop reuses an existing MainActivity instance.
                mainActivityIntent.AddFlags(ActivityFlags.NewTask);
                StartActivity(mainActivityIntent);
            }
        }
    }
}
