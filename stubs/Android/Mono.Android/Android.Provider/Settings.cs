// Stand-in for Android.Provider.Settings and MediaStore (Mono.Android.dll): the system settings and the media
// store's intent names. No system settings here: a setting reads as the default asked for.
using System;
using Android.Content;

namespace Android.Provider
{
	public sealed class Settings
	{
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";

		public sealed class Global
		{
			public const string AnimatorDurationScale = "animator_duration_scale";

			public static float GetFloat (ContentResolver cr, string name, float def)
			{
				return def;
			}
		}
	}

	public sealed class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";
	}
}
