// Stand-in for Java.Util.Date (Mono.Android.dll): a point in time as milliseconds since the Unix epoch (UTC).
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object
	{
		public long Time { get; set; }
	}
}
