// Stand-in for Android.Telephony.TelephonyManager (Mono.Android.dll): the phone's SIM. No SIM here: its country is empty.
using System;
using Android.Runtime;

namespace Android.Telephony
{
	[Register ("android/telephony/TelephonyManager", DoNotGenerateAcw = true)]
	public class TelephonyManager : Java.Lang.Object
	{
		public string SimCountryIso {
			get { return string.Empty; }
		}
	}
}
