// Stand-in for Square.Retrofit2.ICall (Square.Retrofit2.dll, the Android binding of retrofit2): retrofit2.Call.
using Android.Runtime;

namespace Square.Retrofit2
{
	[Register ("retrofit2/Call", "", "Square.Retrofit2.ICallInvoker")]
	public interface ICall : IJavaObject
	{
	}
}
