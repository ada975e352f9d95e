// Stand-in for Java.Interop.JniObjectReference (Java.Interop.dll): a JNI reference to a Java object.
// There is no Java VM on this machine, so a reference only carries its handle.
using System;

namespace Java.Interop
{
	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }

		public bool IsValid {
			get { return Handle != IntPtr.Zero; }
		}
	}
}
