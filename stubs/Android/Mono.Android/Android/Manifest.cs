// Stand-in for Android.Manifest (Mono.Android.dll): the permission names of AndroidManifest.xml that the code names.
namespace Android
{
	public sealed class Manifest
	{
		public static class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string Internet = "android.permission.INTERNET";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
