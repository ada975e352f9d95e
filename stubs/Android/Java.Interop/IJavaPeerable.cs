// Stand-in for Java.Interop.IJavaPeerable (Java.Interop.dll): a managed object that stands for a Java object.
using System;

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
	}
}
