// Stand-in for Android.Runtime.IJavaObject (Mono.Android.dll): a managed object backed by a Java object's handle.
using System;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}
}
