// Stand-in for Java.Util.Locale and Java.Util.Concurrent.TimeUnit (Mono.Android.dll). The default locale is the
// one of this machine's current culture ("en_US" style, as Java writes it).
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed class Locale : Java.Lang.Object
	{
		readonly CultureInfo culture;

		Locale (CultureInfo culture)
		{
			this.culture = culture;
		}

		public static Locale Default {
			get { return new Locale (CultureInfo.CurrentCulture); }
		}

		public string Language {
			get { return culture.TwoLetterISOLanguageName; }
		}

		public string Country {
			get {
				if (culture.IsNeutralCulture || culture.Name.Length == 0)
					return string.Empty;
				return new RegionInfo (culture.Name).TwoLetterISORegionName;
			}
		}

		public override string ToString ()
		{
			var country = Country;
			return country.Length == 0 ? Language : Language + "_" + country;
		}
	}
}

namespace Java.Util.Concurrent
{
	[Register ("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
	public sealed class TimeUnit : Java.Lang.Object
	{
		/// <summary>
		/// Only Seconds exists in this stub, while the Java TimeUnit enum also has the other units,
		/// from nanoseconds to days.
		/// </summary>
		public static readonly TimeUnit Seconds = new TimeUnit (TimeSpan.TicksPerSecond);

		readonly long ticks;

		TimeUnit (long ticks)
		{
			this.ticks = ticks;
		}

		public TimeSpan ToTimeSpan (long duration)
		{
			return TimeSpan.FromTicks (duration * ticks);
		}
	}
}
