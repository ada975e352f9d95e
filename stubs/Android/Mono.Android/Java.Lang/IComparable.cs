// Stand-in for Java.Lang.IComparable (Mono.Android.dll): java.lang.Comparable.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Comparable", "", "Java.Lang.IComparableInvoker")]
	public interface IComparable : IJavaObject
	{
		int CompareTo (Java.Lang.Object o);
	}
}
