// Stand-in for Android.Runtime.JniHandleOwnership (Mono.Android.dll): who frees a JNI reference handed to a wrapper.
namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}
}
