// Stand-in for Android.Runtime.JNINativeWrapper (Mono.Android.dll): wraps a callback that Java calls into managed code.
// No Java calls in here, so the callback is handed back as it is.
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}
}
