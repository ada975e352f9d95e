// Stand-in for Android.Runtime.Extensions (Mono.Android.dll): JavaCast<T>, a cast of a Java object to a bound
// interface. Without a Java VM only a managed object that already is a T casts; anything else gives null.
namespace Android.Runtime
{
	public static class Extensions
	{
		public static TResult JavaCast<TResult> (this IJavaObject instance)
			where TResult : class, IJavaObject
		{
			return instance as TResult;
		}
	}
}
