// Stand-in for Android.Net.Uri (Mono.Android.dll): android.net.Uri, here a managed holder of the parsed text.
using System;
using Android.Runtime;

namespace Android.Net
{
	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		sealed class StringUri : Uri
		{
			public StringUri (string text)
			{
				Text = text;
			}
		}

		string Text { get; set; }

		public static Uri Parse (string uriString)
		{
			return new StringUri (uriString);
		}

		public override string ToString ()
		{
			return Text;
		}
	}
}
