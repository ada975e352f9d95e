// Stand-in for Android.Content.Res.Resources (Mono.Android.dll): the app's packaged resources. There are none here:
// a lookup finds nothing (0 or null).
using System;
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object
	{
		public string GetString (int id)
		{
			return null;
		}

		public int GetIdentifier (string name, string defType, string defPackage)
		{
			return 0;
		}

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics ();
	}
}
