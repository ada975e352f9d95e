/*
 * Launcher activity shown at startup: each time it resumes, it starts MainActivity and forwards
 * any extras from the intent that launched it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using LORVINOR.OSDepend.Android;
using LORVINOR.Utilities;

namespace LORVINOR.Android
{
    /// <summary>
    /// NoHistory keeps this activity out of the back stack, so pressing back from MainActivity does
    /// not return to the splash.
    /// </summary>
    [Activity(Label = "Gym Club", MainLauncher = true, Theme = "@style/MyTheme.Splash", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashActivity : AppCompatActivity
    {
        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);

            Logger.Current.Trace("SplashActivity.OnCreate");
        }

        protected override void OnResume()
        {
            base.OnResume();

            Logger.Current.Trace("Performing startup of MainActivity");

            Logger.Current.Debug("SplashActivity -> OnResume Intent.Extras : " + Intent?.Extras.AsPrintableString());

            var startupIntent = new Intent(Application.Context, typeof(MainActivity));
            // Extras are copied only when present, so MainActivity receives whatever data the
            // launching intent carried.
            if (Intent?.Extras != null)
            {
                startupIntent.PutExtras(Intent.Extras);
            }

            StartActivity(startupIntent);
        }
    }
}
