// Stand-in for Android.Runtime.JValue (Mono.Android.dll): one argument of a JNIEnv call (the jvalue union).
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;
		public JValue (IntPtr value) : this () { l = value; }
	}
}
