// Stand-in for Android.Media.ExifInterface and Android.Media.Orientation (Mono.Android.dll): reads the EXIF tags of
// a JPEG. No EXIF reader here: every tag reads as the default asked for.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Media
{
	public enum Orientation
	{
		Undefined = 0,
	}

	[Register ("android/media/ExifInterface", DoNotGenerateAcw = true)]
	public class ExifInterface : Java.Lang.Object
	{
		public const string TagOrientation = "Orientation";

		public ExifInterface (string filename)
		{
		}

		public ExifInterface (Stream inputStream)
		{
		}

		public int GetAttributeInt (string tag, int defaultValue)
		{
			return defaultValue;
		}
	}
}
