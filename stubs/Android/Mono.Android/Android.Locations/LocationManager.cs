// Stand-in for Android.Locations.LocationManager (Mono.Android.dll): the device's location providers. No device
// here: no provider is enabled.
using System;
using Android.Runtime;

namespace Android.Locations
{
	[Register ("android/location/LocationManager", DoNotGenerateAcw = true)]
	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";

		public bool IsProviderEnabled (string provider)
		{
			return false;
		}
	}
}
