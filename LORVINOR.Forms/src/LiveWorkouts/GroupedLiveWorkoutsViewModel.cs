/*
 * Groups live workout schedule items under one date and builds the date header text shown above
 * them. The constructor passes the items to the base collection, stores the date and formats it
 * once. FormattedDate and Title raise a change notification only when the new text differs.
 */
using LORVINOR.Models;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;

namespace LORVINOR.Forms.LiveWorkouts
{
    /// <summary>
    /// An observable collection with a built-in date format.  Used for displaying headers in the
    /// live workout schedule list.
    /// </summary>
    public class GroupedLiveWorkoutsViewModel : SmartObservableCollection<LiveWorkoutScheduleItem>
    {
        public GroupedLiveWorkoutsViewModel(DateTime date, List<LiveWorkoutScheduleItem> models, ILocalize localize) : base(models)
        {
            Date = date;
            // The weekday name comes from the culture returned by localize, picked by the date's
            // DayOfWeek.
            var day = localize.GetCurrentCultureInfo().DateTimeFormat.GetDayName(Date.DayOfWeek);
            
            // Produces the day name, a comma, the full month name and the day number without a
            // leading zero; the month part uses the thread's current culture because no format
            // provider is passed.
            FormattedDate = String.Format("{0}, {1:MMMM d}", day, Date);
        }

        public DateTime Date { get; }

        private string mFormattedDate;

        public string FormattedDate
        {
            get { return mFormattedDate; }
            set
            {
                // Ordinal comparison means only an exact text change notifies bindings; setting
                // the same string, or null over null, does nothing.
                if (String.Equals(mFormattedDate, value, StringComparison.Ordinal))
                    return;
                mFormattedDate = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(FormattedDate)));
            }
        }

        private string mTitle;

        public string Title
        {
            get { return mTitle; }
            set
            {
                if (String.Equals(mTitle, value, StringComparison.Ordinal))
                    return;
                mTitle = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Title)));
            }
        }
    }
}
