// Stand-in for Android.Views.InputMethods.InputMethodManager (Mono.Android.dll): the soft keyboard. No keyboard here:
// it is never shown, and hiding it does nothing.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views.InputMethods
{
	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		NotAlways = 2,
	}

	[Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
	public sealed class InputMethodManager : Java.Lang.Object
	{
		public static InputMethodManager FromContext (Context context)
		{
			return new InputMethodManager ();
		}

		public bool IsAcceptingText {
			get { return false; }
		}

		public bool HideSoftInputFromWindow (Android.OS.IBinder windowToken, HideSoftInputFlags flags)
		{
			return false;
		}
	}
}
