/*
 * Schedules and cancels a local reminder for a booked session, and decides whether a reminder can
 * still be booked. The reminder hours are read from app configuration into static fields.
 * Scheduling picks a fire time, builds an integer id from the session start, and builds a tag from
 * the title plus that id. Cancelling rebuilds the same tag, so the session's title and start must
 * not change between the two calls. The notification service reports the result through a callback
 * that shows an alert.
 */
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;
using Acr.UserDialogs;
using LORVINOR.Models;
using System;
using System.Globalization;

namespace LORVINOR.Core
{
    public class SessionReminderScheduler
    {
        /// <summary>
        /// Static initializers read these hours when the type is first used, so later configuration
        /// changes are not picked up here.
        /// </summary>
        private static TimeSpan morningReminder = new TimeSpan(AppConfiguration.Current.Get(x => x.Settings.MorningSessionReminderHour), 0, 0);
        private static TimeSpan eveningReminder = new TimeSpan(AppConfiguration.Current.Get(x => x.Settings.EveningSessionReminderHour), 0, 0);
        private static TimeSpan reminderCutoff = new TimeSpan(AppConfiguration.Current.Get(x => x.Settings.ReminderCutoffHour), 0, 0);
        public static void ScheduleSessionNotification(Session session)
        {
            var notificationTime = GetNotificationTimeForSession(session);

            var notificationId = GetSessionNotificationId(session);
            var notificationTitle = $"{session.Title}{notificationId}";
            // A fixed English culture keeps the text stable. After ToLower, "h:mmtt" gives e.g.
            // "6:30pm", and "M" gives a month-day string such as "March 7".
            var culture = CultureInfo.CreateSpecificCulture("en");
            var time = session.StartDateClubLocalTime.ToString("h:mmtt", culture).ToLower();
            var date = session.StartDateClubLocalTime.Date.ToString("M", culture);
            var subject = "LORVINOR Session Reminder";
            var message = $"Your booked session, {session.Title}, is at {time} on {date}!";

            Dependencies.NotificationService.ScheduleNotification(
                    notificationTimeUTC: notificationTime.UtcDateTime,
                    notificationId: notificationId,
                    notificationTag: notificationTitle,
                    title: subject,
                    body: message,
                    completionHandler: (ex) =>
                    {
                        // A non-null exception means the service failed. The alert task is not
                        // awaited, so this callback returns at once.
                        if (ex != null)
                        {
                            UserDialogs.Instance.AlertAsync("There was a problem while trying to schedule your reminder. Please try again.", "Session Reminder");
                            return;
                        }

                        UserDialogs.Instance.AlertAsync("Reminder scheduled!", "Session Reminder");
                    });
        }

        public static void CancelSessionNotification(Session session)
        {
            var notificationId = GetSessionNotificationId(session);
            var notificationTitle = $"{session.Title}{notificationId}";
            // Cancellation matches by tag, which is rebuilt exactly as in
            // ScheduleSessionNotification.
            Dependencies.NotificationService.CancelNotification(notificationTitle);
        }

        /// <summary>
        /// For a session today, a reminder is allowed only before the morning hour and for a start
        /// at or after the cutoff. With morning 8 and cutoff 12, a 14:00 session at 7:00 now gives
        /// true, and at 9:00 gives false. Any date other than today or tomorrow, past dates
        /// included, returns true.
        /// </summary>
        public static bool CanScheduleReminder(Session session)
        {
            //The session is today
            if (session.StartDateClubLocalTime.Date == DateTime.Now.Date)
            {
                if (DateTime.Now.TimeOfDay < morningReminder
                    && session.StartDateClubLocalTime.TimeOfDay >= reminderCutoff)
                {
                    return true;
                }

                return false;
            }

            //The session is tomorow
            if (session.StartDateClubLocalTime.Date == DateTime.Now.Date.AddDays(1))
            {
                if (DateTime.Now.TimeOfDay < eveningReminder)
                {
                    return true;
                }
                else if (DateTime.Now.TimeOfDay > eveningReminder)
                {
                    if (session.StartDateClubLocalTime.TimeOfDay < reminderCutoff)
                    {
                        return false;
                    }

                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts before the cutoff fire at the evening hour of the day before, as long as that day
        /// is not already past. Later starts on another day fire at the morning hour of the session
        /// day. Otherwise the reminder uses today's morning hour if it has not passed yet. If no
        /// branch applies, the default DateTime value is kept.
        /// </summary>
        private static DateTimeOffset GetNotificationTimeForSession(Session session)
        {
            DateTime notificationTime = new DateTime();

            if (session.StartDateClubLocalTime.TimeOfDay < reminderCutoff && session.StartDateClubLocalTime.Date.AddDays(-1) >= DateTime.Now.Date)
            {
                notificationTime = session.StartDateClubLocalTime.Date.AddDays(-1).AddHours(AppConfiguration.Current.Get(x => x.Settings.EveningSessionReminderHour));
                notificationTime = notificationTime.Date.AddHours(AppConfiguration.Current.Get(x => x.Settings.EveningSessionReminderHour));
            }
            else if (session.StartDateClubLocalTime.TimeOfDay >= reminderCutoff && session.StartDateClubLocalTime.Date != DateTime.Now.Date)
            {
                notificationTime = session.StartDateClubLocalTime.Date.AddHours(AppConfiguration.Current.Get(x => x.Settings.MorningSessionReminderHour));
                notificationTime = notificationTime.Date.AddHours(AppConfiguration.Current.Get(x => x.Settings.MorningSessionReminderHour));
            }
            else if (DateTime.Now.TimeOfDay < morningReminder)
            {
                notificationTime = DateTime.Now.Date.AddHours(AppConfiguration.Current.Get(x => x.Settings.MorningSessionReminderHour));
                notificationTime = notificationTime.Date.AddHours(AppConfiguration.Current.Get(x => x.Settings.MorningSessionReminderHour));
            }
            // The wall-clock time is turned into a DateTimeOffset using the session's start
            // offset.
            return notificationTime.LocalDateTimeToDateTimeOffset(session.StartDateClubLocalTime.Offset);
        }

        /// <summary>
        /// The id depends only on the start minute, so sessions starting at the same minute share
        /// an id. Their tags still differ when the titles differ.
        /// </summary>
        private static int GetSessionNotificationId(Session session)
        {
            var sessionHour = session.StartDateClubLocalTime.Hour;
            var sessionMinute = session.StartDateClubLocalTime.Minute;
            var sessionDay = session.StartDateClubLocalTime.Day;
            var sessionMonth = session.StartDateClubLocalTime.Month;
            var sessionYear = session.StartDateClubLocalTime.Year;

            // Id is the year's last digit, then month, day, hour and minute as two digits each, so
            // 7 March 2025 18:30 gives "503071830", which becomes 503071830. The largest value,
            // "912312359", fits in an int. If parsing fails, the id is 0.
            var idString = $"{sessionYear % 10}{sessionMonth:00}{sessionDay:00}{sessionHour:00}{sessionMinute:00}";
            int.TryParse(idString, out var result);
            return result;
        }
    }
}
