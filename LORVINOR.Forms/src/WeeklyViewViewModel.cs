/*
 * Backs a week-at-a-glance summary: activity count, calories, exercise minutes, miles, average
 * minutes per active day and a ring showing progress toward a weekly minutes goal. SetUp sets the
 * goal from the profile's fitness experience, then formats the service response into display
 * strings, or falls back to placeholders and an error state. IsLoading, IsErrorState and
 * connectivity changes all lead to UpdateVisibilityViews, which re-announces the flags that choose
 * between loader, connection error and content. The commands open the activity log, or a sharing
 * page with a snapshot of the current figures.
 */
using System;
using System.Linq;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.DTO;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Analytics = LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
	public class WeeklyViewViewModel : ViewModelBase
	{

		private IExecutionDelegate executionDelegate;
		private readonly IPFX _galdalinServices;
		private readonly IAppConfiguration _appConfiguration;
		private readonly IFeatureAvailability _featureAvailability;
		private readonly IKeyboardHelperService _keyboardHelperService;

		private string minsOfExcercise;
		private int endMinsOfExcercise;
		private string numberOfActivities;
		private string caloriesBurned;
		private string milesTraveled;
		private string averageDuration;
		private double duration;
		private double percentage;
		private bool isLoading;
		private bool isErrorState;

		private readonly string dashString = "-";
		private readonly string zeroString = "0";

		public WeeklyViewViewModel(ContentPageBase page, IExecutionDelegate execDelegate,
			IPFX galdalinServices,
			IAppConfiguration appConfiguration, IFeatureAvailability featureAvailability, IKeyboardHelperService keyboardHelperService) : base(page)
		{
			// Placeholders shown until SetUp runs: dashes for counts and distances, zero for the
			// exercise minutes.
			NumberOfActivities = dashString;
			MinsOfExcercise = zeroString;
			MilesTraveled = dashString;
			CaloriesBurned = dashString;

			executionDelegate = execDelegate;
			_galdalinServices = galdalinServices;
			_appConfiguration = appConfiguration;
			_featureAvailability = featureAvailability;
			_keyboardHelperService = keyboardHelperService;

			// The static ConnectivityChanged handler reaches this view model only through a weak
			// reference, so the subscription does not keep it alive. The first event after
			// collection unsubscribes the handler, which is why the handler variable is declared
			// before the lambda that refers to it.
			var weakSelf = new WeakReference<WeeklyViewViewModel>(this);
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

		public string MinsOfExcercise
		{
			get { return minsOfExcercise; }
			set { 
				SetProperty(ref minsOfExcercise, value);
			}
		}

		public int EndMinsOfExcercise
		{
			get { return endMinsOfExcercise; }
			set
			{
				SetProperty(ref endMinsOfExcercise, value);
			}
		}

		public string NumberOfActivities
		{
			get { return numberOfActivities; }
			set {
				SetProperty(ref numberOfActivities, value);
			}
		}

		public string CaloriesBurned
		{
			get { return caloriesBurned; }
			set {
				SetProperty(ref caloriesBurned, value);
			}
		}

		public string MilesTraveled
		{
			get { return milesTraveled; }
			set {
				SetProperty(ref milesTraveled, value);
			}
		}

		public string AvgMinsPerActiveDay
		{
			get { return averageDuration; }
			set
			{
				SetProperty(ref averageDuration, value);
			}
		}

		public double Duration
		{
			get { return duration; }
			set {
				SetProperty(ref duration, value);
			}
		}

		public double Percentage
		{
			get { return percentage; }
			set { 
                SetProperty(ref percentage, value);
            }
		}

		/// <summary>
		/// Sets the field without raising a change for IsLoading itself; it only re-announces the
		/// derived display flags.
		/// </summary>
		public bool IsLoading
		{
			get { return isLoading; }
			set {
				this.isLoading = value;
				UpdateVisibilityViews();
			}
		}

		public bool IsErrorState
		{
			get { return isErrorState; }
			set {
				this.isErrorState = value;
				UpdateVisibilityViews();
			}
		}

		public bool VisibleShareButton => _featureAvailability.EnableSocialSharing.IsAvailable;

		public bool DisplayLoader { get { return IsLoading; } }

		public bool DisplayConnectionError
		{
			// Shows only when not loading, the error state is set and the device lacks full
			// internet access; an error while internet is available still shows content with
			// placeholder figures.
			get { return !DisplayLoader && IsErrorState && Connectivity.NetworkAccess != NetworkAccess.Internet; }
		}

		public bool DisplayContent { get { return !DisplayLoader && !DisplayConnectionError; } }

		public ICommand AddActivityCommand => LazyCommandInitializer(() => new ExtendedCommand(AddActivityCommandHandlerAsync, executionDelegate));

		public ICommand ShareCommand => LazyCommandInitializer(() => new ExtendedCommand(ShareHandlerAsync, executionDelegate));

		private async System.Threading.Tasks.Task AddActivityCommandHandlerAsync()
		{
			ContentPageBase page;

			if (!_featureAvailability.NewActivityTrack.IsAvailable)
				page = new ActivityListPage();
			else
				page = new ActivityLogListPage(_keyboardHelperService);

			await PushPageAsync(page, animated: true);
		}

		private async System.Threading.Tasks.Task ShareHandlerAsync()
		{
			// Copies the current display values; MilesTraveled and Duration are not passed to the
			// sharing page.
			var sharingOptionsModel = new SharingOptionsModel()
			{
				Type = SharingType.WeekGlance,
				CaloriesBurned = CaloriesBurned,
				Percentage = Percentage,
				AvgMinsPerActiveDay = AvgMinsPerActiveDay,
				MinsOfExcercise = MinsOfExcercise,
				NumberOfActivities = NumberOfActivities,
				EndMinsOfExcercise = EndMinsOfExcercise,
			};

			await PushPageAsync(new SharingPage(sharingOptionsModel), animated: true);
		}

		internal void SetUp(LORVINOR.Models.MemberProfile memberProfile, System.Collections.Generic.IEnumerable<LORVINOR.Models.TrackedActivity> weeksActivities, GALDALINServicesResponse<LORVINOR.Models.ActivitySummary> response)
		{
			// The goal must be current before the percentage is computed further down.
			this.SetWeeklyMinutesGoal(memberProfile);

			// Sums minutes per calendar day, skipping negative durations; only the number of
			// distinct days is used below, as the divisor for the average. A null activity list
			// leaves this null, and the average becomes a dash.
			var weeklyActivityByDays = weeksActivities?.Where(a => a.Duration.TotalMinutes >= 0).GroupBy(act => act.Date.Date)
							.ToDictionary(k => k.Key, v => v.Sum(va => va.Duration.TotalMinutes));

			if (response != null && response.Error == null && response.Result != null)
			{
				var model = response.Result;

				// Set before UpdateActivityRingPercentage, which divides it by the goal.
				Duration = model.Duration.TotalMinutes;

				var miles = 0.0d;

				NumberOfActivities = model.ActivityCount >= 0 ? ((double)model.ActivityCount).TruncateNumber("0", -1, true) : dashString;

				// A zero activity count replaces the other figures with placeholders and resets
				// the ring, though Duration keeps the response value.
				if (NumberOfActivities == zeroString)
				{
					this.SetMetricsToZero();
				}
				else
				{
					CaloriesBurned = model.Calories >= 0 ? ((double)model.Calories).TruncateNumber("0", 5, true) : zeroString;

					MinsOfExcercise = model.Duration.TotalMinutes >= 0 ? model.Duration.TotalMinutes.TruncateNumber("0", 5, true) : dashString;

					UpdateActivityRingPercentage();

					if (model.DistanceTraveledUnit == LORVINOR.Models.ActivityModelExtension.DistanceUnit.Km)
					{
						// Converts kilometres to miles at 0.621371192 miles per km, so 10 km
						// becomes about 6.21 miles.
						miles = model.DistanceTraveled * 0.621371192;
					}
					else
					{
						miles = model.DistanceTraveled;
					}

					// Averages the response's total minutes over the days that had local
					// activities; 150 minutes over 3 active days gives 50.
					AvgMinsPerActiveDay = weeklyActivityByDays?.Count > 0 ? (model.Duration.TotalMinutes / weeklyActivityByDays.Count).TruncateNumber("0", 3, false) : dashString;

					MilesTraveled = miles >= 0 ? miles.TruncateNumber("0.##", 3, false) : dashString;
				}

				IsErrorState = false;
			}
			else
			{
				// A missing response, an error or a null result marks the error state and clears
				// the figures; Duration keeps its previous value.
				IsErrorState = true;
				SetMetricsToZero();
			}
		}

		private void SetMetricsToZero()
		{
			NumberOfActivities = dashString;
			CaloriesBurned = dashString;
			MinsOfExcercise = zeroString;
			Percentage = 0;
			MilesTraveled = dashString;
			AvgMinsPerActiveDay = dashString;
		}

		public void SetWeeklyMinutesGoal(LORVINOR.Models.MemberProfile profile)
		{
			var tempEndMinsOfExcercise = EndMinsOfExcercise;

			if (profile != null)
			{
				// Beginner and Advanced map to their own settings; any other experience, like a
				// null profile, uses the intermediate setting.
				switch(profile?.FitnessExperience)
				{
					case LORVINOR.Models.MemberProfile.FitnessExperiences.Beginner:
						EndMinsOfExcercise = _appConfiguration.Get(x => x.Settings.WeeklyBeginnerExerciseMinutes);
						break;
					case LORVINOR.Models.MemberProfile.FitnessExperiences.Advanced:
						EndMinsOfExcercise = _appConfiguration.Get(x => x.Settings.WeeklyAdvancedExerciseMinutes);
						break;
					default:
						EndMinsOfExcercise = _appConfiguration.Get(x => x.Settings.WeeklyIntermediateExerciseMinutes);
						break;
				}
			}
			else
			{
				EndMinsOfExcercise = _appConfiguration.Get(x => x.Settings.WeeklyIntermediateExerciseMinutes);
			}

			//Update Activity Ring Percentage if fitness level is changed dynamically
			if (tempEndMinsOfExcercise != 0 && tempEndMinsOfExcercise != EndMinsOfExcercise)
			{
				this.UpdateActivityRingPercentage();
			}
		}

		private void UpdateActivityRingPercentage()
		{
			try
			{
				// The ratio is not scaled to 100: 90 minutes against a 150-minute goal gives 0.6.
				// Double division by a zero goal yields NaN or infinity rather than throwing;
				// negative and NaN results become 0.
				Percentage = Duration / EndMinsOfExcercise >= 0 ? Duration / EndMinsOfExcercise : 0;
			}
			catch(Exception ex)
			{
				Logger.Current.Error(ex);
				Analytics.Current.TrackException(ex);
			}
		}

		/// <summary>
		/// Raised together because DisplayContent and DisplayConnectionError both depend on
		/// DisplayLoader.
		/// </summary>
		private void UpdateVisibilityViews()
		{
			OnPropertyChanged(nameof(DisplayLoader));
			OnPropertyChanged(nameof(DisplayContent));
			OnPropertyChanged(nameof(DisplayConnectionError));
		}
	}
}
