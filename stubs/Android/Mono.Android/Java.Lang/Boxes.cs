// Stand-in for java.lang.Boolean, Integer, Double and Float as Mono.Android.dll binds them (Java.Lang.Boolean...):
// boxed Java values. Made here they hold their value as a plain managed object with no Java peer.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Java.Lang.Object, Java.IO.ISerializable
	{
		public static readonly Boolean True = new Boolean (true);

		readonly bool value;

		public Boolean (bool value)
		{
			this.value = value;
		}

		internal Boolean (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed class Integer : Java.Lang.Object, Java.IO.ISerializable
	{
		readonly int value;

		internal Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public int IntValue ()
		{
			return value;
		}
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed class Double : Java.Lang.Object, Java.IO.ISerializable
	{
		readonly double value;

		internal Double (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public double DoubleValue ()
		{
			return value;
		}
	}

	[Register ("java/lang/Float", DoNotGenerateAcw = true)]
	public sealed class Float : Java.Lang.Object, Java.IO.ISerializable
	{
		readonly float value;

		public Float (float value)
		{
			this.value = value;
		}

		internal Float (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public float FloatValue ()
		{
			return value;
		}
	}
}
