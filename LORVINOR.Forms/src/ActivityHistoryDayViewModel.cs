/*
 * Describes one day of activity history: a date and duration set by callers, plus two read-only
 * values derived from them.
 */
using System;
using System.Globalization;

namespace LORVINOR.Forms
{
    public class ActivityHistoryDayViewModel : ViewModelBase
    {
        public ActivityHistoryDayViewModel(ContentPageBase page) : base(page) { }

        public DateTime Date { get; set; }
        /// <summary>
        /// Short day name follows the current culture and is recomputed from Date on each read.
        /// </summary>
        public string Abreviation
        {
            get
            {
                return CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(Date.DayOfWeek);
            }
        }

        /// <summary>
        /// True only for a positive Duration; zero or negative counts as no activity.
        /// </summary>
        public bool LoggedActivity
        {
            get
            {
                return Duration > 0;
            }
        }
        public double Duration { get; set; }
        public double PercentDuration { get; set; }
    }
}
