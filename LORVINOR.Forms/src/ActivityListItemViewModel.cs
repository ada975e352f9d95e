/*
 * A view model for one activity row. Quick add logs a sport session of a given number of minutes:
 * it checks for internet access and estimates calories from weight × MET × hours. It posts the
 * entry through CreateActivity and, on success, exports it to wearables, may show a tutorial, and
 * then invokes ActivitySaveCallback. OpenActivity hands the same Sport and callback to the full
 * entry page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using static LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
	public class ActivityListItemViewModel: ViewModelBase
	{
		private readonly IPFX _galdalinServices;
		private readonly IEssentialsService _essentialsService;
		/// <summary>
		/// Being expression-bodied, this builds a new ActivityResourceService on every access.
		/// </summary>
		private ActivityResourceService _activityResourceService => new ActivityResourceService();
		private readonly string _tutorialId = "Tutorial_ActivityTracked";

		const double DEFAULT_MET = 1;
		
		public ActivityListItemViewModel (ContentPageBase page, IPFX galdalinServices, IEssentialsService essentialsService): base (page)
		{
			_galdalinServices = galdalinServices;
			_essentialsService = essentialsService;
		}

		public string ActivityName { get; set; }
		public Sport Sport { get; set; }
		public List<WorkoutPlace> Places { get; set; }
		public double WeightInKilosForCalories { get; set; }

		public ImageSource ActivityIcon
		{
			get => _activityResourceService.GetActivityIcon(ActivityName);
		}

		public ICommand QuickAddCommand
		{
			// Each read returns a new command, and the handler runs only through
			// SuspendIfPreviewModeEnabled.
			get { return new ExtendedCommand<string>((duration) => SuspendIfPreviewModeEnabled(() => QuickAddCommandHandler(duration)), this); }
		}

		public ExtendedCommand OpenActivityCommand
		{	
			get { return new ExtendedCommand(OpenActivity, this); }
		}

		public override ICommand BackCommand => null;
		public Action<int, string> ActivitySaveCallback { get; set; }
		
		public async Task QuickAddCommandHandler (string duration)
		{
			// The check runs first, so nothing is computed or sent while offline.
			if (_essentialsService.NetworkAccess != NetworkAccess.Internet)
			{
				ShowConnectionErrorPopup();
				return;
			}

			// If parsing fails, the duration is 0, giving zero calories and zero duration, but the
			// entry is still posted.
			double.TryParse(duration, out double durationParsed);
			double durationAsHours = TimeSpan.FromMinutes(durationParsed).TotalHours;
			// DEFAULT_MET applies only when Sport or its IntensityLevels is null or empty; otherwise
			// the first intensity level is used.
			double met = Sport?.IntensityLevels?.FirstOrDefault()?.Met ?? DEFAULT_MET;
			// For example, 70 kg, MET 8 and "30" minutes give 0.5 hours, so 70 × 8 × 0.5 = 280
			// calories.
			int calories = (int)Math.Round(WeightInKilosForCalories * met * durationAsHours);

			ActivityEntry activity = new ActivityEntry()
			{
				ID = Sport.SportID,
				ActivityType = ActivityModelExtension.ActivityTypes.Sport,
				Date = DateTime.Now.AddMinutes(-durationParsed),
				Duration = TimeSpan.FromMinutes(durationParsed),
				Calories = calories,
				IntensityLevel = Sport?.IntensityLevels?.FirstOrDefault()?.Name ?? ""
			};
			
			var serviceResponse = await _galdalinServices.CreateActivity(activity);
			// A null Result counts as failure: an error popup is shown and the callback is not
			// invoked.
			if (serviceResponse.Result == null)
			{
				ShowSaveErrorPopup();
				return;
			}

			WearablesService.ExportToExternalIntegrations(serviceResponse.Result, Sport, activity.Date, activity.Duration, calories);

			await Page.DisplayPageTutorialIfAppropriate(new TutorialAttribute("ActivityTrackedPage", nameof(Settings.SuppressTutorialForActivityTracked), _tutorialId));
			// The callback receives the minutes truncated to an int, so 12.7 becomes 12.
			ActivitySaveCallback?.Invoke((int)durationParsed, ActivityName);
		}

		public void ShowSaveErrorPopup()
		{
			PopupOptionModel model = new PopupOptionModel()
			{
				Title = Strings.General_OopsText,
				SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
				PrimaryButtonText = Strings.General_OkayText,
				PrimaryCommand = BackCommand,
				IgnoreClickOutside = false,
			};
			
			var popUp = new ExtendedConfirmationPopup(Strings.ActivityLog_SaveErrorText, model);
			// The popup is started without waiting, so this method returns before it is dismissed.
			popUp.ShowAsync().DoNotAwait();
		}

		public async Task OpenActivity()
		{
			// Passing the callback on means saves from the full page reach the same handler as
			// quick adds.
			await PushPageAsync(new NewActivityPage(Sport, ActivitySaveCallback));
		}

		public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
		{
			// The base properties gain the activity name, and AddOrUpdate replaces any existing
			// value for that key.
			AnalyticsProperties ret = base.GetAnalyticsPropertiesForCommand(command);
			ret.AddOrUpdate(PropertyKeys.ActivityName, ActivityName);
			return ret;
		}
	}
}
