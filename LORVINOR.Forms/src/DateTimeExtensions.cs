/*
 * Turns dates into short display strings for the UI. FormatUpcomingDate labels a nullable date by
 * its calendar distance from today, using the culture from Localize, and falls back to a
 * caller-given pattern beyond a year. ToRelativeTimeString describes how long ago a moment was in
 * fixed English phrases. The two methods share no state.
 */
using System;
using System.Linq;

namespace LORVINOR.Forms
{
    public static class DateTimeExtensions
    {
        public static String FormatUpcomingDate(this DateTime? upcomingDateTime, String overAYearPattern)
        {
            if (!upcomingDateTime.HasValue)
            {
                return String.Empty;
            }

            // Both dates are cut to midnight, so only the calendar day counts: 00:01 and 23:59
            // today both give Today.
            var now = DateTime.Now.Date;
            var dateToCheck = upcomingDateTime.Value.Date;
            var currentCulture = Core.Dependencies.Localize.GetCurrentCultureInfo();

            // Handle special expressions first from which day it is
            if (dateToCheck < now)
            {
                return dateToCheck.ToString(currentCulture.DateTimeFormat.ShortDatePattern, currentCulture);
            }
            else if (dateToCheck == now)
            {
                return Resources.Strings.DateTime_Today;
            }
            else if (dateToCheck.AddDays(-1) == now)
            {
                return Resources.Strings.DateTime_Tomorrow;
            }
            else if (dateToCheck.AddDays(-7) < now)
            {
                // Reached only for dates two to six days ahead, since AddDays(-7) < now means the
                // date is before today plus seven; today plus seven falls through to the month-day
                // form.
                return currentCulture.DateTimeFormat.GetDayName(dateToCheck.DayOfWeek);
            }
            else if (dateToCheck.AddYears(-1) < now)
            {
                // The same test shifted by a year: dates less than a year ahead use the culture's
                // month-day pattern, while today plus exactly one year uses overAYearPattern.
                return dateToCheck.ToString(currentCulture.DateTimeFormat.MonthDayPattern, currentCulture);
            }

            return dateToCheck.ToString(overAYearPattern, currentCulture);
        }

        public static String ToRelativeTimeString(this DateTime dateTime)
        {
            String relativeTimeString = null;
            // Each branch reads the matching TimeSpan component, not a total, so 90 minutes lands
            // in the hour branch with Hours 1 and gives "an hour ago".
            var timeDifference = DateTime.Now.Subtract(dateTime);

            if (timeDifference <= TimeSpan.FromSeconds(60))
            {
                relativeTimeString = String.Format("{0} seconds ago", timeDifference.Seconds);
            }
            else if (timeDifference <= TimeSpan.FromMinutes(60))
            {
                relativeTimeString = (timeDifference.Minutes > 1) ?
                    String.Format("{0} minutes ago", timeDifference.Minutes) : "a minute ago";
            }
            else if (timeDifference <= TimeSpan.FromHours(24))
            {
                relativeTimeString = (timeDifference.Hours > 1) ?
                    String.Format("{0} hours ago", timeDifference.Hours) : "an hour ago";
            }
            else if (timeDifference <= TimeSpan.FromDays(30))
            {
                relativeTimeString = (timeDifference.Days > 1) ?
                    String.Format("{0} days ago", timeDifference.Days) : "yesterday";
            }
            else if (timeDifference <= TimeSpan.FromDays(365))
            {
                // Months are counted as 30-day blocks with integer division: 100 days gives 100 /
                // 30 = 3, "3 months ago"; years below use 365-day blocks the same way.
                relativeTimeString = (timeDifference.Days > 30) ?
                    String.Format("{0} months ago", timeDifference.Days / 30) : "a month ago";
            }
            else
            {
                relativeTimeString = (timeDifference.Days > 365) ?
                    String.Format("{0} years ago", timeDifference.Days / 365) : "a year ago";
            }

            return relativeTimeString;
        }
    }
}
