/*
 * Backs one bookable session: it copies a Session's times, capacity and booking state into
 * bindable properties, formats date and time text, and turns the user's booking tap into an enroll
 * or unenroll call on _galdalinService. Setting StartDate, EndDate or TimeZone recomputes the
 * display strings, and SetStyles derives the reminder flag, booking flag and capacity message once
 * all values are copied. Successful booking changes are reported to the parent
 * BookASessionViewModel, while failures are shown in an alert. A reminder command schedules a
 * local notification once notification permission is granted.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LORVINOR.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Lottie.Forms;
using LORVINOR.Models;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class SessionViewModel : ViewModelBase
    {
        /// <summary>
        /// Supplies the membership whose club and membership ids are sent with each enrollment
        /// call.
        /// </summary>
        private readonly IUserManager _userManager;
        private readonly IPFX _galdalinService;
        private DateTime startDate;

        private string dateString;
        private string timeString;
        private TimeZoneInfo timeZone;
        private DateTime endDate;
        private int spotsLeft;
        private string description;
        private bool hasSpot;
        private bool spaceLeft;
        private bool isLoading;
        /// <summary>
        /// Receives ChangeSessionBooked after each successful enroll or unenroll, and may be asked
        /// to reload its booked sessions.
        /// </summary>
        private BookASessionViewModel parent;
        private bool isAttending;
        private string shortDateString;
        private bool allowReminder;

        /// <summary>
        /// Capacity message for the booking button; filled by SetStyles and by the BookEnabled
        /// setter.
        /// </summary>
        private string messageText = string.Empty;
        private bool bookEnabled = true;

        private Style buttonStyle => ResourceHelper.Get<Style>(ResourceKeys.Global_Styles_Button_PrimaryA);
        private Style labelStyle => ResourceHelper.Get<Style>(ResourceKeys.Global_Styles_ButtonContents_PrimaryA);

        public TimeZoneInfo TimeZone
        {
            get => timeZone;
            set
            {
                SetProperty(ref timeZone, value);
                // A null time zone skips the recompute, so the strings keep what the StartDate and
                // EndDate setters produced.
                if (value != null)
                {
                    SetDateTimeString();
                }
            }
        }

        public int SpotsLeft
        {
            get => spotsLeft;
            set => SetProperty(ref spotsLeft, value);
        }

        public string Description
        {
            get => description;
            set => SetProperty(ref description, value);
        }

        public string AbcId { get; set; }

        public DateTime StartDate
        {
            get => startDate;
            set
            {
                SetProperty(ref startDate, value);
                SetDateTimeString();
            }
        }

        /// <summary>
        /// Uses "h:mm tt" with a space, so 9:30 AM becomes "9:30 am", unlike TimeString, which has
        /// no space.
        /// </summary>
        public string StartDateString => StartDate.ToString("h:mm tt").ToLower();

        public DateTime EndDate
        {
            get => endDate;
            set
            {
                SetProperty(ref endDate, value);
                SetDateTimeString();
            }
        }

        public string ShortDateString
        {
            get => shortDateString;
            set => SetProperty(ref shortDateString, value);
        }

        public string DateString
        {
            get => dateString;
            set => SetProperty(ref dateString, value);
        }

        public string TimeString
        {
            get => timeString;
            set => SetProperty(ref timeString, value);
        }

        public bool HasSpot
        {
            get => hasSpot;
            set => SetProperty(ref hasSpot, value);
        }

        public bool IsAttending
        {
            get => isAttending;
            set => SetProperty(ref isAttending, value);
        }

        public bool SpaceLeft
        {
            get => spaceLeft;
            set => SetProperty(ref spaceLeft, value);
        }

        public Session Session { get; private set; }

        public bool IsLoading
        {
            get => isLoading;
            set => SetProperty(ref isLoading, value);
        }

        public bool AllowReminder
        {
            get => allowReminder;
            set => SetProperty(ref allowReminder, value);
        }

        public string MessageText
        {
            get => messageText;
            set => SetProperty(ref messageText, value);
        }

        public bool BookEnabled
        {
            get => bookEnabled;
            // Keeps MessageText in step with the flag: false gives the full message, true gives a
            // count built from SpotsLeft at that moment, so SpotsLeft must be set before
            // BookEnabled is assigned.
            set
            {
                SetProperty(ref bookEnabled, value);
                if (value == false)
                {
                    MessageText = "Sorry, Session is full!"; 
                }
                else 
                    MessageText = $"Only {SpotsLeft} spots left!";
            }
        }

        /// <summary>
        /// Builds the view model from a service Session using its club-local start and end times,
        /// with IsAttending false. The assignments run in order, so each date setter reformats the
        /// strings and the final SetStyles call sees HasSpot and SpotsLeft already copied.
        /// </summary>
        public SessionViewModel(ContentPageBase page, IUserManager userManager, IPFX galdalinService, Session session, BookASessionViewModel parent) :  base(page)
        {
            _userManager = userManager;
            _galdalinService = galdalinService;

            IsAttending = false;
            this.parent = parent;
            // True when spots remain or the user already holds one, so SpaceLeft stays true for a
            // full session the user has booked.
            SpaceLeft = session.SpotsLeft != 0 || session.HasSpot;
            Session = session;
            StartDate = session.StartDateClubLocalTime.DateTime;
            EndDate = session.EndDateClubLocalTime.DateTime;
            Title = session.Title;
            TimeZone = session.TimeZone;
            SpotsLeft = session.SpotsLeft;
            HasSpot = session.HasSpot;
            Description = session.Description;
            AbcId = session.AbcId;

            SetStyles();
        }

        /// <summary>
        /// Builds an attending copy of an existing session view model on the same page, marking
        /// IsAttending true and copying its dates as they are, without reading the Session again.
        /// </summary>
        public SessionViewModel(IUserManager userManager, IPFX galdalinService, SessionViewModel session, BookASessionViewModel parent) :
            base(session.Page)
        {
            _userManager = userManager;
            _galdalinService = galdalinService;

            IsAttending = true;
            this.parent = parent;
            SpaceLeft = session.SpaceLeft;
            Session = session.Session;
            StartDate = session.StartDate;
            EndDate = session.EndDate;
            Title = session.Title;
            TimeZone = session.TimeZone;
            SpotsLeft = session.SpotsLeft;
            HasSpot = session.HasSpot;
            Description = session.Description;
            AbcId = session.AbcId;

            SetStyles();
        }

        /// <summary>
        /// GetAnalyticsPropertiesForCommand adds session details when this command is the one
        /// tracked.
        /// </summary>
        public ICommand BookASessionCommand => LazyCommandInitializer( () => new ExtendedCommand(BookASessionHandler, this, "SessionsViewModel.BookASession", true, true, true, this));
        public ICommand ReminderCommand => LazyCommandInitializer( () => new ExtendedCommand(ReminderHandler, this, "SessionsViewModel.Reminder"));

        /// <summary>
        /// Returns null on success and otherwise a message for the user; exceptions never escape,
        /// they are logged and mapped to text.
        /// </summary>
        private async Task<string> SessionEnrollmentAsync(bool enroll, CancellationToken cancellationToken)
        {
            var membership = _userManager.UserDetails.GetMembership();
            var clubId = membership?.GaldalinClubId;
            var membershipId = membership?.GaldalinMembershipId;
            // Without a membership id no service call is made; a null clubId is passed on when the
            // membership id exists.
            if (membershipId == null)
            {
                return "User does not have a valid membership";
            }

            try
            {
                if (enroll)
                {
                    await _galdalinService.EnrollInClass(clubId, Session.AbcId, membershipId, cancellationToken);
                }
                else
                {
                    await _galdalinService.UnEnrollInClass(clubId, Session.AbcId, membershipId, cancellationToken);
                }
                return null;
            }
            catch(Exception e)
            {
                Logger.Current.Debug(e.ToString());
                // Only HTTP 400 responses whose body contains one of the two window phrases get
                // their own message; every other failure gets the generic one.
                if (e is GALDALINException)
                {
                    var exc = e as GALDALINException;
                    if (exc.StatusCode == 400 && exc.Response.Contains("The request falls outside the booking window for the event."))
                    {
                        return "The request falls outside the booking window for the event.";
                    }
                    if (exc.StatusCode == 400 && exc.Response.Contains("The request falls outside the cancellation window for the event."))
                    {
                        return "The request falls outside the cancellation window for the event.";
                    }
                }

                return "Could not Enroll/Unenroll in Session";
            }
        }

        /// <summary>
        /// HasSpot decides the direction: without a spot the tap enrolls straight away, with one it
        /// asks for confirmation and then unenrolls. IsLoading brackets each service call.
        /// Successful calls return early, so the alert at the end shows the error text from
        /// SessionEnrollmentAsync.
        /// </summary>
        private async Task BookASessionHandler()
        {
            string error;
            if (HasSpot == false)
            {
                IsLoading = true;
                error = await SessionEnrollmentAsync(true, CancellationToken.None);
                IsLoading = false;
                if (error == null)
                {
                    parent?.ChangeSessionBooked(Session, true);
                    return;
                }
            }
            else
            {
                if (!await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
                {
                    Title = "Cancel Session",
                    Message = "Are you sure you want to cancel this session?",
                    OkText = "Yes",
                    CancelText = "No",
                }))
                {
                    // Choosing No leaves the booking untouched and shows nothing.
                    return;
                }

                IsLoading = true;
                error = await SessionEnrollmentAsync(false, CancellationToken.None);
                IsLoading = false;
                if (error == null)
                {
                    parent.ChangeSessionBooked(Session, false);
                    // If this page is not visible on screen, the parent is also asked to reload
                    // its booked sessions before the page is popped.
                    if (!Page.IsVisibleOnScreen)
                    {
                        parent.ReloadSessionsBooked();
                    }

                    // After a cancel the page is popped first, then the reminder flag is cleared
                    // and any scheduled reminder for the session is removed.
                    await PopPageAsync();
                    AllowReminder = false;
                    SessionReminderScheduler.CancelSessionNotification(Session);
                    return;
                }
            }

            var alert = new AlertConfig
            {
                Title = "Oops...",
                Message = error ?? "Oops we encountered an issue on our side. We will get you up and running as soon as possible.",
                OkText = "Okay"
            };

            await UserDialogs.Instance.AlertAsync(alert);
        }

        /// <summary>
        /// Builds DateString from the weekday, English month name and day number; TimeString from
        /// start and end times in lower case; and ShortDateString as "Today" or the same text as
        /// DateString. A start at 9:30 AM and an end at 10:15 AM give "9:30am - 10:15am". Each
        /// property is written only when its text differs.
        /// </summary>
        private void SetDateTimeString()
        {
            string dates = $"{StartDate.DayOfWeek}, {StartDate.ToString("MMMM", CultureInfo.CreateSpecificCulture("en"))} {StartDate.Day}";
            // The "tt" designator comes from the current culture; ToLower turns "AM" into "am".
            string times = $"{StartDate.ToString("h:mmtt").ToLower()} - {EndDate.ToString("h:mmtt").ToLower()}";

            string isThis = dates;
     
            // DateTime.Today is the device's local date, compared with the start date directly,
            // without any time-zone conversion.
            if (StartDate.Date == DateTime.Today)
                isThis = "Today";

            if (DateString == null || !DateString.Equals(dates))
                DateString = dates;
            if (TimeString == null || !TimeString.Equals(times))
                TimeString = times;
            if (ShortDateString == null || !ShortDateString.Equals(isThis))
                ShortDateString = isThis;
        }

        /// <summary>
        /// Asks the notification service for permission and records its status under
        /// "SessionViewModel_ReminderHandler"; only when permission is granted is the reminder
        /// scheduled and push registration started on a thread-pool task.
        /// </summary>
        private async Task ReminderHandler()
        {
            var hasPermission = await Dependencies.NotificationService.GetPermission(true);
            Dependencies.NotificationService.TrackPermissionStatus(nameof(SessionViewModel) + "_" + nameof(ReminderHandler));
            if (hasPermission == true)
            {
                SessionReminderScheduler.ScheduleSessionNotification(Session);
                await Task.Run(() => { Plugin.PushNotification.CrossPushNotification.Current.RegisterForPushNotifications(); });
            }
        }

        /// <summary>
        /// Sets reminder and booking state from HasSpot and SpotsLeft: a booked session offers a
        /// reminder only if the scheduler allows it, while an unbooked one never does and gets a
        /// capacity message instead.
        /// </summary>
        private void SetStyles()
        {
            if (HasSpot)
            {
                AllowReminder = SessionReminderScheduler.CanScheduleReminder(Session);
            }
            else
            {
                AllowReminder = false;
                // Zero or negative counts mean full; SpotsLeft 3 gives "Only 3 spots left!" and
                // keeps booking enabled.
                if (SpotsLeft < 1)
                {
                    MessageText = "Sorry, Session is full!";
                    BookEnabled = false;
                }
                else
                {
                    MessageText = $"Only {SpotsLeft} spots left!";
                    BookEnabled = true;
                }
            }
        }
        
        /// <summary>
        /// Starts from the base properties and, when the tracked command is BookASessionCommand,
        /// adds the session's AbcId and title, which are null if Session is unset.
        /// </summary>
        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            AnalyticsProperties properties = base.GetAnalyticsPropertiesForCommand(command);
            if (command == BookASessionCommand)
            {
                properties.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.SessionAbcId, Session?.AbcId);
                properties.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.SessionName, Session?.Title);
            }
            return properties;
        }
    }
}
