// Stand-in for Android.Runtime.JavaList and JavaList<T> (Mono.Android.dll): conversions between a java.util.List
// handle and a managed list. There is no Java VM on this machine: a null list converts to a null handle and back,
// any other conversion throws NotSupportedException (the bindings run on a phone only).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	public class JavaList
	{
		internal static Exception NoJavaVM (string function)
		{
			return new NotSupportedException ($"No Java VM here: JavaList.{function} runs on an Android device only.");
		}

		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			throw NoJavaVM (nameof (FromJniHandle));
		}

		public static IntPtr ToLocalJniHandle (IList items)
		{
			if (items == null)
				return IntPtr.Zero;
			throw NoJavaVM (nameof (ToLocalJniHandle));
		}
	}

	public class JavaList<T>
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			throw JavaList.NoJavaVM (nameof (FromJniHandle));
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			throw JavaList.NoJavaVM (nameof (ToLocalJniHandle));
		}
	}
}
