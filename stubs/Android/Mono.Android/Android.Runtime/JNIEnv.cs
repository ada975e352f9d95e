// Stand-in for Android.Runtime.JNIEnv (Mono.Android.dll): the JNI functions that generated bindings call.
// There is no Java VM on this machine: a null value converts to a null handle and back, freeing a reference does
// nothing, and anything that would reach into Java throws NotSupportedException (the bindings run on a phone only).
using System;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		static Exception NoJavaVM (string function)
		{
			return new NotSupportedException ($"No Java VM here: JNIEnv.{function} runs on an Android device only.");
		}

		public static IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			throw NoJavaVM (nameof (NewString));
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return null;
			throw NoJavaVM (nameof (GetString));
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			if (value == null || value.Handle == IntPtr.Zero)
				return IntPtr.Zero;
			throw NoJavaVM (nameof (ToLocalJniHandle));
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			if (jobject == IntPtr.Zero)
				return IntPtr.Zero;
			throw NoJavaVM (nameof (NewGlobalRef));
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			throw NoJavaVM (nameof (GetObjectClass));
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			throw NoJavaVM (nameof (IsInstanceOf));
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			throw NoJavaVM (nameof (GetClassNameFromInstance));
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			throw NoJavaVM (nameof (GetMethodID));
		}

		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string signature)
		{
			throw NoJavaVM (nameof (GetStaticMethodID));
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod)
		{
			throw NoJavaVM (nameof (CallObjectMethod));
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			throw NoJavaVM (nameof (CallObjectMethod));
		}

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod)
		{
			throw NoJavaVM (nameof (CallStaticObjectMethod));
		}

		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			throw NoJavaVM (nameof (CallStaticObjectMethod));
		}
	}
}
