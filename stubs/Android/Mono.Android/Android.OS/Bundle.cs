// Stand-in for Android.OS.Bundle, PersistableBundle and Build (Mono.Android.dll): a key/value map handed between
// activities, and the version of the system (here the newest the code checks for).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/BaseBundle", DoNotGenerateAcw = true)]
	public class BaseBundle : Java.Lang.Object
	{
		readonly Dictionary<string, Java.Lang.Object> values = new Dictionary<string, Java.Lang.Object> ();
		/// <summary>
		/// Strings are kept apart from other values, so a key put as both a string and a boolean
		/// stays in both maps, and KeySet lists it twice; an Android bundle keeps one value per
		/// key, the last one put.
		/// </summary>
		readonly Dictionary<string, string> strings = new Dictionary<string, string> ();

		public bool IsEmpty {
			get { return values.Count == 0 && strings.Count == 0; }
		}

		public bool ContainsKey (string key)
		{
			return values.ContainsKey (key) || strings.ContainsKey (key);
		}

		public ICollection<string> KeySet ()
		{
			var keys = new List<string> (strings.Keys);
			keys.AddRange (values.Keys);
			return keys;
		}

		public Java.Lang.Object Get (string key)
		{
			return values.TryGetValue (key, out var value) ? value : null;
		}

		public string GetString (string key)
		{
			return strings.TryGetValue (key, out var value) ? value : null;
		}

		public void PutString (string key, string value)
		{
			strings [key] = value;
		}

		public void PutParcelable (string key, IParcelable value)
		{
			values [key] = (Java.Lang.Object) value;
		}

		public void PutBoolean (string key, bool value)
		{
			values [key] = new Java.Lang.Boolean (value);
		}

		internal void PutAll (BaseBundle other)
		{
			if (other == null)
				return;
			foreach (var pair in other.strings)
				strings [pair.Key] = pair.Value;
			foreach (var pair in other.values)
				values [pair.Key] = pair.Value;
		}
	}

	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : BaseBundle
	{
		public void PutAll (Bundle bundle)
		{
			base.PutAll (bundle);
		}
	}

	[Register ("android/os/PersistableBundle", DoNotGenerateAcw = true)]
	public sealed class PersistableBundle : BaseBundle
	{
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21,
		N = 24,
		O = 26,
		Tiramisu = 33,
	}

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt {
				get { return BuildVersionCodes.Tiramisu; }
			}
		}
	}
}
