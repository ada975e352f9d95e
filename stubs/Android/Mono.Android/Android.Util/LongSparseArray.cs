// Stand-in for Android.Util.LongSparseArray (Mono.Android.dll): values by long key, in key order.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Util
{
	/// <summary>
	/// Entries live in a managed SortedList, not in Java; keys stay ascending, as on Android.
	/// </summary>
	[Register ("android/util/LongSparseArray", DoNotGenerateAcw = true)]
	public class LongSparseArray : Java.Lang.Object
	{
		readonly SortedList<long, Java.Lang.Object> values = new SortedList<long, Java.Lang.Object> ();

		public int Size () => values.Count;

		public long KeyAt (int index) => values.Keys [index];

		public Java.Lang.Object Get (long key) => values.TryGetValue (key, out var value) ? value : null;

		public void Put (long key, Java.Lang.Object value) => values [key] = value;

		public void Remove (long key) => values.Remove (key);

		public void Clear () => values.Clear ();
	}
}
