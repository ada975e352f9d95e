// Stand-in for Java.IO.ISerializable (Mono.Android.dll): java.io.Serializable, a marker interface.
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/Serializable", "", "Java.IO.ISerializableInvoker")]
	public interface ISerializable : IJavaObject
	{
	}
}
