using Android.App;
using Android.Content;
using Android.OS;
using Auth0.OidcClient;
using LORVINOR.Core;

namespace LORVINOR.Android
{
    /// <summary>
    /// Receives the universal sign-in's redirect from the browser. The failed sign-in of a member
    /// still to migrate starts MigrateIntentService; any other redirect goes to the waiting sign-in,
    /// and MainActivity is brought back so that the custom tab closes.
    /// </summary>
    [Activity]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "com.vellenia.mobileapp.auth"
    )]
    public class Auth0RedirectActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var link = Intent.DataString;

            if (new LinkIntent(link).IntentType == LinkIntent.IntentTypes.NetpulseMigration)
            {
                var migrateIntent = new Intent(this, typeof(MigrateIntentService));
                migrateIntent.PutExtra("callback", link);
                StartService(migrateIntent);
            }
            else
            {
                ActivityMediator.Instance.Send(link);

                var intent = new Intent(this, typeof(MainActivity));
                intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                intent.PutExtra("IsLogin", true);
                StartActivity(intent);
            }

            Finish();
        }
    }
}
