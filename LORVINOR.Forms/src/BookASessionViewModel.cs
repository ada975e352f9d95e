/*
 * Drives a session-booking screen: it fetches a club's classes through the services dependency,
 * wraps them as session view models, and groups them for a list view with a date picker limited to
 * the fetched range. LoadListAsync loads in two passes, a short near-term window and then about a
 * month. Each pass runs on the main thread, where InsertSessionsToList rebuilds Sessions and
 * LoadListByDate regroups them. ReloadSessionsBooked places an attending group at index 0 when the
 * user holds spots in sessions that have not ended. SetListStatus derives the loading, empty and
 * error flags. Enrolment changes flow back through ChangeSessionBooked, and OnAppear decides
 * whether to refetch or only re-derive the attending group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using LORVINOR.Core;
using LORVINOR.Core.Extensions;
using LORVINOR.Models;
using LORVINOR.Utilities;

using Xamarin.Forms;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Forms
{
    public class BookASessionViewModel : ViewModelBase
    {
        /// <summary>
        /// Header text of the attending group. ReloadSessionsBooked and SetListStatus recognise
        /// that group by comparing DisplayName against this value, so the text also serves as the
        /// group's identity.
        /// </summary>
        readonly string attendingString = "Sessions Attending";
        /// <summary>
        /// Set once the first fetch pass returns, or when loading stops for missing ids. Until then
        /// SetListStatus reports Loading and OnAppear does not re-derive bookings.
        /// </summary>
        bool initialFetchesCompleted;

        BookASessionPage bookASessionPage;

        DateTime selectedDate;
        public DateTime SelectedDate
        {
            get => selectedDate;
            set => SetProperty(ref selectedDate, value);
        }

        ObservableCollection<GroupedSessionViewModel> groupedSessions;
        public ObservableCollection<GroupedSessionViewModel> GroupedSessions
        {
            get => groupedSessions;
            set => SetProperty(ref groupedSessions, value);
        }

        SessionViewModel selectedItem;
        public SessionViewModel SelectedItem
        {
            get => selectedItem;
            set
            {
                SetProperty(ref selectedItem, value);

                // If a session selected, push the next page
                if (value != null)
                {
                    // When IsBlocked reports that a selection is still within the blocking
                    // interval, no page is pushed and the selection is cleared at once.
                    if (!IsBlocked(MinimumMillisecondsBetweenListViewSelections))
                    {
                        // After the push completes, the backing field is reset directly rather
                        // than through this setter. The row is deselected without re-entering the
                        // push logic.
                        Task t = PushPageAsync(new SessionPage(value), true).ContinueWith((arg) =>
                        {
                            SetProperty(ref selectedItem, null);
                        });
                        TrackBlockingTask(t);
                    }
                    else
                        SetProperty(ref selectedItem, null);
                }
            }
        }

        DateTime minDate;
        public DateTime MinDate
        {
            get => minDate;
            set => SetProperty(ref minDate, value);
        }

        DateTime maxDate;
        public DateTime MaxDate
        {
            get => maxDate;
            set => SetProperty(ref maxDate, value);
        }

        /// <summary>
        /// A flag, not text. It is true when the last load lacked club or membership ids or the
        /// club fetch returned null, and SetListStatus turns it into ShowError.
        /// </summary>
        bool errorMessage;
        public bool ErrorMessage
        {
            get => errorMessage;
            set => SetProperty(ref errorMessage, value);
        }

        /// <summary>
        /// Kept separately because the attending group sits in GroupedSessions only when it is
        /// non-empty. ChangeSessionBooked updates its items as well as Sessions.
        /// </summary>
        GroupedSessionViewModel attendingSessions;
        bool showEmpty;
        /// <summary>
        /// Set at the very start of LoadListAsync, so OnAppear fetches on its first run whatever
        /// the timer says.
        /// </summary>
        bool hasInitiatedFirstFetch;
        bool showError;
        bool isViewVisible;

        public bool ShowError
        {
            get => showError;
            set => SetProperty(ref showError, value);
        }
        public bool ShowEmpty
        {
            get => showEmpty;
            set => SetProperty(ref showEmpty, value);
        }

        public ListViewState ListState
        {
            get => listState;
            set => SetProperty(ref listState, value);
        }

        /// <summary>
        /// Flat list of every fetched session. It is the source for both the date group and the
        /// attending group, and InsertSessionsToList replaces its entries by AbcId.
        /// </summary>
        public List<SessionViewModel> Sessions { get; private set; }

        private ListViewState listState = ListViewState.Loading;
        public bool IsViewVisible
        {
            get => isViewVisible;
            set => SetProperty(ref isViewVisible, value);
        }

        /// <summary>
        /// The picker range starts collapsed to today until a fetch widens it. The subscription
        /// makes any change of user details trigger a full reload.
        /// </summary>
        public BookASessionViewModel(BookASessionPage bookASessionPage) : base(bookASessionPage, null)
        {
            this.bookASessionPage = bookASessionPage;
            Sessions = new List<SessionViewModel>();
            GroupedSessions = new ObservableCollection<GroupedSessionViewModel>();
            SelectedDate = DateTime.Today;
            MinDate = SelectedDate;
            MaxDate = SelectedDate;
            Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;
        }

        private void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
        {
            // The returned task is not awaited, so the reload runs on its own after the event
            // handler returns.
            LoadListAsync();
        }

        public Command AppearingCommand => new Command(async () =>
        {
            await OnAppear();
        });

        /// <summary>
        /// Mirrors an enrol or cancel into the view models without refetching. State changes only
        /// when it differs from the request, so repeating a call leaves counts alone. Example:
        /// enrolling with SpotsLeft 5 gives HasSpot true and SpotsLeft 4, and a second call with
        /// enroll true changes nothing.
        /// </summary>
        public void ChangeSessionBooked(Session session, bool enroll)
        {
            foreach (var s in Sessions.Where(s => s.Session.AbcId.Equals(session.AbcId)).ToList())
            {
                if (!s.HasSpot & enroll)
                {
                    s.HasSpot = !s.HasSpot;
                    s.SpotsLeft -= 1;
                    // After enrolling, a reminder is allowed only when the scheduler says one can
                    // be set. Cancelling always turns it off.
                    s.AllowReminder = SessionReminderScheduler.CanScheduleReminder(s.Session);

                }
                else if (s.HasSpot && !enroll)
                {
                    s.SpotsLeft += 1;
                    s.HasSpot = !s.HasSpot;
                    s.AllowReminder = false;
                }
            }
            // Attending-group entries are separate SessionViewModel instances built in
            // ReloadSessionsBooked, so they need the same update as Sessions.
            foreach (var s in attendingSessions.Where(s => s.Session.AbcId.Equals(session.AbcId)).ToList())
            {
                if (!s.HasSpot & enroll)
                {
                    s.HasSpot = !s.HasSpot;
                    s.SpotsLeft -= 1;
                    s.AllowReminder = SessionReminderScheduler.CanScheduleReminder(s.Session);
                }
                else if (s.HasSpot && !enroll)
                {
                    s.SpotsLeft += 1;
                    s.HasSpot = !s.HasSpot;
                    s.AllowReminder = false;
                }
            }
        }

        /// <summary>
        /// Ignored while loading because Sessions may still be rebuilt. After regrouping, the first
        /// row of the first group is scrolled to the centre. That group is the attending group when
        /// one exists, otherwise the selected date's group.
        /// </summary>
        public void DatePickerComplete(ListView list)
        {
            if (ListState == ListViewState.Loading)
                return;

            LoadListByDate();
            if (ListState == ListViewState.Default && GroupedSessions.Any() && GroupedSessions[0].Any())
            {
                Device.BeginInvokeOnMainThread(() => list.ScrollTo(GroupedSessions[0][0], GroupedSessions[0], ScrollToPosition.Center, true));
            }
        }

        /// <summary>
        /// A refetch happens on first appearance, after an error, or once the configured reload
        /// interval has passed. The timestamp is stamped before the awaited load starts. Otherwise,
        /// after the first pass has completed, only the attending group is rebuilt from Sessions,
        /// which picks up changes made through ChangeSessionBooked.
        /// </summary>
        async Task OnAppear()
        {
            IsViewVisible = true;
            var fetchkey = "BookASessionViewModelDataFetch";
            //On intial load(not fetched yet) or any error in fetch or last attempted fetch(time based) - retry and return
            if (!hasInitiatedFirstFetch || ShowError || ListState == ListViewState.Error || TaskLimiter.CheckIfNotExecutedWithinTimeframe(fetchkey, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.BookASessionDataReloadTimeInMinutes)), false))
            {
                TaskLimiter.SetExecutedToCurrentTime(fetchkey);
                await LoadListAsync();
            }
            else if(initialFetchesCompleted)
            {
                //Mapping changes against the session list which has the latest data
                ReloadSessionsBooked();
            }
        }

        /// <summary>
        /// Rebuilds the attending group from held sessions that have not ended and replaces any
        /// previous one. Example: with two held sessions, one ended an hour ago, the new group has
        /// one entry at index 0. With none, the old group is removed and nothing is inserted, while
        /// attendingSessions holds the empty group.
        /// </summary>
        public void ReloadSessionsBooked()
        {
            var attending = Sessions.FindAll(s => s.HasSpot).Where(s => s.EndDate >= DateTime.Now).ToList();
            var existing = GroupedSessions?.FirstOrDefault(g => g.DisplayName.Equals(attendingString));
            if (existing != null)
                GroupedSessions.Remove(existing);

            var newAttendingGroup = new GroupedSessionViewModel()
            {
                DisplayName = attendingString
            };

            foreach (var c in attending)
            {
                newAttendingGroup.Add(new SessionViewModel(Dependencies.UserManager, Dependencies.GALDALINServices, c, this));
            }

            attendingSessions = newAttendingGroup;
            if (newAttendingGroup.Count > 0)
            {
                GroupedSessions.Insert(0, newAttendingGroup);
            }
            SetListStatus();
        }

        /// <summary>
        /// An error wins over empty. Empty means there are no groups, or the first group that is
        /// not the attending group has no rows. Held sessions on other days therefore do not count
        /// as content.
        /// </summary>
        private void SetListStatus()
        {
            if (!initialFetchesCompleted)
            {
                ListState = ListViewState.Loading;
                return;
            }

            ShowEmpty = false;
            ShowError = false;
            if (ErrorMessage)
            {
                ShowError = true;
            }
            else if (GroupedSessions.Count == 0 || !GroupedSessions.FirstOrDefault(g => !g.DisplayName.Equals(attendingString)).Any())
            {
                ShowEmpty = true;
            }

            ListState = ListViewState.Default;
        }

        /// <summary>
        /// Keeps only sessions on the selected day that have not started, in start order, as one
        /// date group. Clearing GroupedSessions also drops the old attending group, which
        /// ReloadSessionsBooked then rebuilds.
        /// </summary>
        private void LoadListByDate()
        {
            var session = Sessions.Where(s => s.StartDate.Date == SelectedDate.Date).Where(s => s.StartDate >= DateTime.Now).ToList();

            GroupedSessions.Clear();

            var grouped = new GroupedSessionViewModel()
            {
                DisplayName = GetHeaderString(SelectedDate.Date),
            };

            foreach (var h in session.OrderBy(s => s.StartDate.Ticks).ToList())
            {
                grouped.Add(h);
            }
            GroupedSessions.Add(grouped);

            ReloadSessionsBooked();
        }

        /// <summary>
        /// A null club list marks an error and leaves Sessions untouched. Classes whose booking
        /// opens later than the current UTC time are skipped. HasSpot comes from matching
        /// AbcClassId against the attending list. Replacing entries by AbcId lets the wider second
        /// pass overwrite overlapping days instead of duplicating them.
        /// </summary>
        private void InsertSessionsToList(List<BffClassesResponse> allClassesAtClub, List<BffClassesResponse> classesImAttending)
        {
            if (allClassesAtClub == null)
            {
                ErrorMessage = true;
                return;
            }
            else
            {
                ErrorMessage = false;
                List<Session> sessions = new List<Session>();

                //Filter classes using start book date
                foreach (var s in allClassesAtClub.Where(s => s.StartBookingTime <= DateTime.UtcNow))
                {
                    var session = new Session()
                    {
                        AbcId = s.AbcClassId,
                        Description = s.Description,
                        Title = s.Name,
                        SpotsLeft = (s.Attendees.Max - s.Attendees.Current).Value,
                        HasSpot = false,
                        TimeZone = TimeZoneInfo.Local,
                        StartDateClubLocalTime = s.StartTime.Value.LocalDateTimeToDateTimeOffset(TimeZoneInfo.Local),
                        EndDateClubLocalTime = s.EndTime.Value.LocalDateTimeToDateTimeOffset(TimeZoneInfo.Local)
                    };
                    sessions.Add(session);
                }
                if (classesImAttending != null)
                {
                    foreach (var scheduledClass in classesImAttending)
                    {
                        var signedUp = sessions.FirstOrDefault(s => s.AbcId == scheduledClass.AbcClassId);
                        if (signedUp != null)
                            signedUp.HasSpot = true;
                    }
                }

                foreach (var session in sessions)
                {
                    var sessionVM = new SessionViewModel(Page, Dependencies.UserManager, Dependencies.GALDALINServices, session, this);
                    Sessions.RemoveAll(s => s.AbcId.Equals(session.AbcId));
                    Sessions.Add(sessionVM);
                }

                // With no sessions the picker is pinned to today. Otherwise it spans the earliest
                // start date, raised to today if earlier, through the latest start date.
                if (!Sessions.Any())
                {
                    SetDates(DateTime.Today, DateTime.Today, DateTime.Today);
                }
                else
                {
                    var minOfDates = Sessions.Min(s => s.StartDate).Date < DateTime.Today ? DateTime.Today : Sessions.Min(s => s.StartDate).Date;
                    var maxOfDates = Sessions.Max(s => s.StartDate).Date;

                    SetDates(minOfDates, maxOfDates);
                }
            }
        }

        private void SetDates(DateTime minimumDate, DateTime maximumDate, DateTime? newSelectedDate = null)
        {
            if (newSelectedDate == null)
            {
                MinDate = GetMinDate(MinDate, minimumDate);
                MaxDate = GetMaxDate(MaxDate, maximumDate);
            }
            else
            {
                MinDate = GetMinDate(MinDate, GetMinDate(minimumDate, newSelectedDate.Value));
                MaxDate = GetMaxDate(MaxDate, GetMaxDate(maximumDate, newSelectedDate.Value));

                // The selected date moves only when a new one is passed, which happens only in the
                // no-sessions case.
                SelectedDate = newSelectedDate.Value;
            }

            MinDate = minimumDate;
            MaxDate = maximumDate;
        }

        private DateTime GetMinDate(DateTime value1, DateTime value2)
        {
            return value1 < value2 ? value1 : value2;
        }
        private DateTime GetMaxDate(DateTime value1, DateTime value2)
        {
            return value1 > value2 ? value1 : value2;
        }

        /// <summary>
        /// The first pass covers today through two days ahead. The second pass covers up to the day
        /// before the same date next month. Each pass fetches the whole club list and, with the
        /// membership id, the user's own classes. Sessions and the groups change only inside
        /// BeginInvokeOnMainThread.
        /// </summary>
        private async Task LoadListAsync()
        {
            hasInitiatedFirstFetch = true;
            var userDetails = Dependencies.UserManager?.UserDetails;
            var membership = userDetails.GetMembership();
            string clubID = membership?.GaldalinClubId;
            string membershipID = membership?.GaldalinMembershipId;

            // Missing user details, club id or membership id end loading with the error flag set
            // instead of fetching.
            if (userDetails == null || string.IsNullOrEmpty(clubID) || string.IsNullOrEmpty(membershipID))
            {
                ErrorMessage = true;
                SetListStatus();
                initialFetchesCompleted = true;
                return;
            }

            List<BffClassesResponse> allClassesAtClub = (await Dependencies.GALDALINServices.GetClassesForClub(clubID, DateTime.Today, DateTime.Today.AddDays(2), null))?.ToList();
            List<BffClassesResponse> classesImAttending = membershipID == null ? null : (await Dependencies.GALDALINServices.GetClassesForClub(clubID, DateTime.Today, DateTime.Today.AddDays(2), membershipID))?.ToList();
            // Marked complete after the short pass, so that SetListStatus, run through
            // LoadListByDate, can leave the Loading state.
            initialFetchesCompleted = true;

            Device.BeginInvokeOnMainThread(() =>
            {
                // Only a successful short fetch clears Sessions, so a failed fetch keeps what was
                // loaded before. The second pass does not clear and relies on replacement by
                // AbcId.
                if (allClassesAtClub != null)
                    Sessions.Clear();
                InsertSessionsToList(allClassesAtClub, classesImAttending);
                LoadListByDate();
            });

            // AddMonths(1).AddDays(-1) ends the range a day short of one month. Starting on the
            // 10th of a month, it runs to the 9th of the next.
            allClassesAtClub = (await Dependencies.GALDALINServices.GetClassesForClub(clubID, DateTime.Today, DateTime.Today.AddMonths(1).AddDays(-1), null))?.ToList();
            classesImAttending = membershipID == null ? null : (await Dependencies.GALDALINServices.GetClassesForClub(clubID, DateTime.Today, DateTime.Today.AddMonths(1).AddDays(-1), membershipID))?.ToList();

            Device.BeginInvokeOnMainThread(() =>
            {
                InsertSessionsToList(allClassesAtClub, classesImAttending);
                LoadListByDate();
            });
        }

        /// <summary>
        /// Joins the weekday from the DayOfWeek enum name, the month name formatted with the en
        /// culture, and the day number without padding.
        /// </summary>
        private string GetHeaderString(DateTime date)
        {
            return date.DayOfWeek.ToString() + ", " +
                date.ToString("MMMM", CultureInfo.CreateSpecificCulture("en")) + " " +
                date.Day.ToString();
        }

    }

    /// <summary>
    /// Group type used for both the date group and the attending group, adding nothing to its base.
    /// </summary>
    public class GroupedSessionViewModel : GroupedListViewModel<SessionViewModel>
    {
        public GroupedSessionViewModel() : base()
        {
        }
    }
}
