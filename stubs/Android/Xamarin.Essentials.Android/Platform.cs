// Stand-in for Xamarin.Essentials.Platform on Android: keeps the activity it is started with and hands a
// permission answer to the Essentials permission requests waiting for it (none wait here: the net10.0
// Xamarin.Essentials stand-in asks no system).
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static Activity CurrentActivity { get; private set; }

		public static void Init (Activity activity, Bundle bundle)
		{
			CurrentActivity = activity;
		}

		public static void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults)
		{
		}
	}
}
