// Stand-in for Android.Content.PM (Mono.Android.dll): the package manager and the manifest enums the code names.
using System;
using Android.Runtime;

namespace Android.Content.PM
{
	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public abstract class PackageManager : Java.Lang.Object
	{
	}

	public enum Permission
	{
		Granted = 0,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTask = 2,
	}

	public enum ScreenOrientation
	{
		Landscape = 0,
		Portrait = 1,
		User = 2,
	}

	[Flags]
	public enum ConfigChanges
	{
		Orientation = 128,
		ScreenSize = 1024,
	}
}
