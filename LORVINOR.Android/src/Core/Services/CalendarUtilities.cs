using System.Globalization;

namespace LORVINOR.Core.Services
{
    /// <summary>
    /// The linker can strip the calendar classes the app never names; a device whose locale
    /// defaults to one of them then fails when the culture is first read. Creating that calendar
    /// once, at start-up, keeps it in the app.
    /// </summary>
    public static class CalendarUtilities
    {
        /// <summary>
        /// The locale is the Java name, e.g. "th_TH"; only its language part is read.
        /// </summary>
        public static void CalendarCrashFix(string locale)
        {
            var language = locale?.Split('_', '-')[0];
            switch (language)
            {
                case "th":
                    new ThaiBuddhistCalendar();
                    break;
                case "ar":
                    new UmAlQuraCalendar();
                    break;
                case "fa":
                    new PersianCalendar();
                    break;
            }
        }
    }
}
