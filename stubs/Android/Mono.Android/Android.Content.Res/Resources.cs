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

		public Android.Graphics.Drawables.Drawable GetDrawable (int id)
		{
			return null;
		}

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics ();
	}
}

namespace Android.Content.Res
{
	// Stand-in for Android.Content.Res.AssetManager: the files packed into the app (fonts...). Here they are read from
	// the folder "Assets" beside the program.
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed class AssetManager : Java.Lang.Object
	{
		public System.IO.Stream Open (string fileName)
		{
			return System.IO.File.OpenRead (System.IO.Path.Combine (System.AppContext.BaseDirectory, "Assets", fileName));
		}
	}
}
