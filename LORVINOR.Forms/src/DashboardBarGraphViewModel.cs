/*
 * Backs a monthly activity dashboard. SetUp reads a member profile and the month's tracked
 * activities, chooses a monthly minutes goal from configuration, builds one bar per day scaled
 * against the busiest day, and fills the summary strings for minutes, calories, miles and minutes
 * per active day. Null activities switch to an error state with a month of flat placeholder bars,
 * while an empty list keeps real bars but resets the metrics. IsLoading, IsErrorState and device
 * connectivity changes each raise notifications for the three Display flags, which decide between
 * loader, connection error and content. The commands push the sharing, workout history or activity
 * logging pages.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.DTO;
using LORVINOR.Models;
using LORVINOR.Utilities;
using LORVINOR.OSDepend;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class DashboardBarGraphViewModel : ViewModelBase
    {
        private IExecutionDelegate executionDelegate;
        private readonly IPFX _galdalinServices;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly IKeyboardHelperService _keyboardHelperService; 
        private int totalExerciseMinutes;
        private string minsOfExcercise;
        private double minutesPercentage;
        private string caloriesBurned;
        private string milesTraveled;
        private string averageDuration;
        
        /// <summary>
        /// Placeholders written by SetMetricsToZero: minutes show "0" and the other metrics show a
        /// dash.
        /// </summary>
        private readonly string dashString = "-";
        private readonly string zeroString = "0";
        private double totalMinutes;
        /// <summary>
        /// Held around every Reset of ActivityBarGraph in SetUp and ShowError.
        /// </summary>
        private object activityBarGraphLock = new object();
        private bool isLoading; 
        private bool isErrorState;

        public DashboardBarGraphViewModel(ContentPageBase page, IExecutionDelegate execDelegate,
            IPFX galdalinServices, IAppConfiguration appConfiguration, 
            IFeatureAvailability featureAvailability, IKeyboardHelperService keyboardHelperService) : base(page)
        {
            executionDelegate = execDelegate;
            _galdalinServices = galdalinServices;
            _appConfiguration = appConfiguration;
            _featureAvailability = featureAvailability;
            _keyboardHelperService = keyboardHelperService;
            this.ActivityBarGraph = new SmartObservableCollection<ActivityBarGraphViewModel>();

            // Connectivity.ConnectivityChanged is a static event, so the handler holds only a weak
            // reference; once the view model has been collected, the next connectivity change
            // makes the handler unsubscribe itself.
            var weakSelf = new WeakReference<DashboardBarGraphViewModel>(this);
            EventHandler<ConnectivityChangedEventArgs> connectivityHandler = null;
            connectivityHandler = (sender, args) =>
            {
                if (weakSelf.TryGetTarget(out var self))
                    self.UpdateVisibilityViews();
                else
                    Connectivity.ConnectivityChanged -= connectivityHandler;
            };
            Connectivity.ConnectivityChanged += connectivityHandler;
        }

        /// <summary>
        /// SetUp and ShowError replace its contents with Reset instead of assigning a new
        /// collection, so the instance created in the constructor stays the one exposed.
        /// </summary>
        public SmartObservableCollection<ActivityBarGraphViewModel> ActivityBarGraph { get; set; }

        /// <summary>
        /// Monthly goal in minutes, set by SetMonthlyMinutesGoal and used as the divisor of
        /// MinutesPercentage.
        /// </summary>
        public int TotalExerciseMinutes
        {
            get { return totalExerciseMinutes; }
            set { SetProperty(ref totalExerciseMinutes, value); }
        }

        public string MonthName
        {
            // Invariant culture gives the English month name whatever the device locale; it is
            // computed on each read and never raises a change notification.
            get { return DateTime.Today.ToString("MMMM", CultureInfo.InvariantCulture); }
        }

        public string ExerciseMinutes
        {
            get { return minsOfExcercise; }
            set { SetProperty(ref minsOfExcercise, value); }
        }

        public string CaloriesBurned
        {
            get { return caloriesBurned; }
            set { SetProperty(ref caloriesBurned, value); }
        }

        public string MilesTraveled
        {
            get { return milesTraveled; }
            set { SetProperty(ref milesTraveled, value); }
        }

        public string MinsPerActiveDay
        {
            get { return averageDuration; }
            set { SetProperty(ref averageDuration, value); }
        }

        /// <summary>
        /// A ratio, not a percent: 450 minutes against a 600-minute goal gives 0.75, and it is not
        /// capped at 1.
        /// </summary>
        public double MinutesPercentage
        {
            get { return minutesPercentage; }
            set { SetProperty(ref minutesPercentage, value); }
        }

        public double TotalMinutes
        {
            get { return totalMinutes; }
            set { SetProperty(ref totalMinutes, value); }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            // The field is set directly, so no notification is raised for IsLoading itself; only
            // the derived Display flags are notified.
            set
            {
                isLoading = value;
                UpdateVisibilityViews();
            } 
        }

        public bool IsErrorState
        {
            get { return isErrorState; }
            set
            {
                isErrorState = value;
                UpdateVisibilityViews();
            }
        }

        public bool VisibleShareButton
        {
            get
            {
                return _featureAvailability.EnableSocialSharing.IsAvailable;
            }
        }

        public bool DisplayLoader
        {
            get => IsLoading;
        }

        public bool DisplayConnectionError
        {
            // Needs both the error state and no internet access; in the error state with internet,
            // DisplayContent is true and the placeholder bars are shown.
            get => !DisplayLoader && IsErrorState && Connectivity.NetworkAccess != NetworkAccess.Internet;
        }

        public bool DisplayContent
        {
            get => !DisplayLoader && !DisplayConnectionError;
        }

        public ICommand AddActivityCommand
        {
            get
            {
                return
                    LazyCommandInitializer(() => new ExtendedCommand(AddActivityCommandHandlerAsync, executionDelegate, true, true), 
                        nameof(AddActivityCommand));
            }
        }

        public ICommand TapHandlerCommand
        {
            get
            {
                return LazyCommandInitializer(
                    () => new ExtendedCommand(TapHandler,
                        executionDelegate, "DashboardBarGraphViewModel.Tap"), nameof(TapHandlerCommand));
            }
        }

        public ICommand ShareCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                    new ExtendedCommand(ShareHandlerAsync, executionDelegate),
                    nameof(ShareCommand));
            }
        }

        private async Task ShareHandlerAsync()
        {
            // Hands over the live ActivityBarGraph collection and the current strings, so the
            // shared values are those from the last SetUp or ShowError.
            var sharingOptions = new SharingOptionsModel
            {
                Type = SharingType.MonthGlance,
                CaloriesBurned = CaloriesBurned,
                Percentage = MinutesPercentage,
                AvgMinsPerActiveDay = MinsPerActiveDay,
                MinsOfExcercise = ExerciseMinutes,
                EndMinsOfExcercise = TotalExerciseMinutes,
                MonthValues = ActivityBarGraph
            };
            await PushPageAsync(new SharingPage(sharingOptions), true);
        }
        
        private async Task TapHandler()
        {
            await PushPageAsync(new WorkoutHistoryPage(), true);
        }
        
        private async Task AddActivityCommandHandlerAsync()
        {
            // The NewActivityTrack feature flag chooses which activity page is opened.
            ContentPageBase activityPage = !_featureAvailability.NewActivityTrack.IsAvailable ? 
                            (ContentPageBase) new ActivityListPage() : 
                            new ActivityLogListPage(_keyboardHelperService);

            await PushPageAsync(activityPage, true);
        }

        /// <summary>
        /// One bar per day of the month (minutes that day) and the month's totals; null activities
        /// show the error state.
        /// </summary>
        internal void SetUp(MemberProfile memberProfile, System.Collections.Generic.IEnumerable<TrackedActivity> monthsActivities, DateTime today, int daysInMonth)
        {
            // The goal is set first, even when activities are null, so the ring update below
            // divides by the current profile's goal.
            SetMonthlyMinutesGoal(memberProfile);
            if (monthsActivities == null)
            {
                ShowError();
                return;
            }

            IsErrorState = false;
            // Activities with negative durations are dropped and count toward neither the bars nor
            // the totals.
            var activities = monthsActivities.Where(a => a.Duration.TotalMinutes >= 0).ToList();
            // Keyed by calendar date, so several activities on one day add into a single bar.
            var minutesByDay = activities.GroupBy(a => a.Date.Date).ToDictionary(k => k.Key, v => v.Sum(a => a.Duration.TotalMinutes));
            // The scale of the bars: the longest day, and at least 50 minutes (the 30-minute line at 60%).
            var scaleMinutes = Math.Max(50d, minutesByDay.Count > 0 ? minutesByDay.Values.Max() : 0d);
            // The month comes from today, but the bar count comes from daysInMonth, so the caller
            // must pass matching values; activities dated outside these days are ignored.
            var firstDay = new DateTime(today.Year, today.Month, 1);
            var activityBarGraph = new SmartObservableCollection<ActivityBarGraphViewModel>();
            for (var day = 0; day < daysInMonth; day++)
            {
                // Days without activity leave minutes at 0. The 0.01 floor still shows a sliver,
                // and with a longest day of 80 minutes a 20-minute day gets 0.25 with the
                // 30-minute line at 0.375.
                minutesByDay.TryGetValue(firstDay.AddDays(day), out var minutes);
                activityBarGraph.Add(new ActivityBarGraphViewModel(Page)
                {
                    Duration = minutes,
                    PercentDuration = Math.Max(minutes / scaleMinutes, 0.01),
                    Percent30Minutes = 30 / scaleMinutes
                });
            }

            lock (activityBarGraphLock)
                ActivityBarGraph.Reset(activityBarGraph);

            // TotalMinutes must be set before UpdateActivityRingPercentage, which reads it.
            TotalMinutes = activities.Sum(a => a.Duration.TotalMinutes);
            UpdateActivityRingPercentage();
            // With no valid activities the bars are already all at the 0.01 floor, and the strings
            // fall back to placeholders.
            if (activities.Count == 0)
            {
                SetMetricsToZero();
                return;
            }

            // Kilometres are converted at 0.621371192 miles each, so 10 km counts as about 6.21
            // miles; any other unit is summed as is.
            var miles = activities.Sum(a => a.DistanceTraveledUnit == ActivityModelExtension.DistanceUnit.Kilometers ? a.DistanceTraveled * 0.621371192 : a.DistanceTraveled);
            ExerciseMinutes = TotalMinutes.TruncateNumber("0", 5, true);
            // Activities without a calorie value count as 0.
            CaloriesBurned = ((double)activities.Sum(a => a.CaloriesBurned ?? 0)).TruncateNumber("0", 5, true);
            MilesTraveled = miles.TruncateNumber("0.##", 3, false);
            // Divides by the number of distinct days with an activity, including days whose
            // activities total zero minutes; 120 minutes over 4 such days gives 30. The count is
            // above zero here because activities is not empty.
            MinsPerActiveDay = (TotalMinutes / minutesByDay.Count).TruncateNumber("0", 3, false);
        }

        /// <summary>
        /// With the default argument this enters the error state; showEmpty only changes whether
        /// IsErrorState is set, and the bars are the same either way.
        /// </summary>
        private void ShowError(bool showEmpty = false)
        {
            IsErrorState = !showEmpty;

            SmartObservableCollection<ActivityBarGraphViewModel> activityBarGraph = new SmartObservableCollection<ActivityBarGraphViewModel>();
            DateTime now = DateTime.Now;
            // Uses the clock, not the today parameter of SetUp. On the 14th of a 30-day month the
            // loop runs from Today-13, the 1st, up to but not including Today+17, the next month's
            // 1st, giving 30 bars.
            int TOTAL_DAYS = DateTime.DaysInMonth(now.Year, now.Month);
            for (DateTime date = DateTime.Today.AddDays(- now.Day + 1); 
                date < DateTime.Today.AddDays( TOTAL_DAYS - (now.Day - 1)); date = date.AddDays(1))
            {
                // A 0.6 line matches the 50-minute minimum scale in SetUp, since 30/50 is 0.6.
                activityBarGraph.Add(new ActivityBarGraphViewModel(Page)
                {
                    Duration = 0,
                    PercentDuration = 0.01,
                    Percent30Minutes = 0.6
                });
            }

            lock (activityBarGraphLock)
                ActivityBarGraph.Reset(activityBarGraph);

            // Zeroes MinutesPercentage but leaves TotalMinutes from any earlier SetUp untouched.
            SetMetricsToZero();
        }

        private void SetMetricsToZero()
        {
            MinutesPercentage = 0;
            CaloriesBurned = dashString;
            ExerciseMinutes = zeroString;
            MilesTraveled = dashString;
            MinsPerActiveDay = dashString;
        }

        /// <summary>
        /// A null profile, or any experience other than Beginner or Advanced, uses the intermediate
        /// setting.
        /// </summary>
        public void SetMonthlyMinutesGoal(MemberProfile profile)
        {
            int tempTotalExerciseMinutes = TotalExerciseMinutes;
            if (profile != null)
            {
                switch (profile.FitnessExperience)
                {
                    case MemberProfile.FitnessExperiences.Beginner:
                        TotalExerciseMinutes = _appConfiguration.Get(x => x.Settings.MonthlyBeginnerExerciseMinutes);
                        break;

                    case MemberProfile.FitnessExperiences.Advanced:
                        TotalExerciseMinutes = _appConfiguration.Get(x => x.Settings.MonthlyAdvancedExerciseMinutes);
                        break;

                    default:
                        TotalExerciseMinutes = _appConfiguration.Get(x => x.Settings.MonthlyIntermediateExerciseMinutes);
                        break;
                }
            }

            else
                TotalExerciseMinutes = _appConfiguration.Get(x => x.Settings.MonthlyIntermediateExerciseMinutes);

            //This is for when the user switch workout profile but has a activites logged in monthly activity screen.
            //It will update the progress bar and workout duration that the use set.
            if (tempTotalExerciseMinutes != 0 && tempTotalExerciseMinutes != TotalExerciseMinutes)
            {                
               // Uses TotalMinutes from the last SetUp. On the first call the old goal is 0, so
               // this is skipped and SetUp updates the ring itself.
               UpdateActivityRingPercentage();
            }
        }

        private void UpdateActivityRingPercentage()
        {
            // The int goal converts to double for the division; 900 minutes against a 600-minute
            // goal gives 1.5.
            MinutesPercentage =  TotalMinutes / TotalExerciseMinutes;
        }       

        private void UpdateVisibilityViews()
        {
            // All three flags are raised together because DisplayContent and
            // DisplayConnectionError are derived from DisplayLoader and from each other.
            OnPropertyChanged(nameof(DisplayLoader));
            OnPropertyChanged(nameof(DisplayContent));
            OnPropertyChanged(nameof(DisplayConnectionError));
        }
    }
}
