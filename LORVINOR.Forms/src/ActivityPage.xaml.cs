/*
 * Shows a single activity in a Xamarin.Forms page backed by an ActivityViewModel. The activity is
 * either an existing tracked activity or a new one for a chosen sport. Both constructors set the
 * view model as BindingContext before InitializeComponent, so the XAML bindings resolve against
 * it. Appearing and disappearing toggle the view model's SuspendEdits flag, and on Android the
 * entry focus handlers scroll the page and hide the keyboard. Analytics properties come from
 * whichever of the activity or the sport is present.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Acr.UserDialogs;

using LORVINOR.Models;
using LORVINOR.Utilities;
using LORVINOR.Core;
using static LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ActivityPage : ContentPageBase
    {
        ActivityViewModel viewModel;
        /// <summary>
        /// Set only by the sport constructor; stays null when the page opens an existing activity,
        /// and is read when building analytics properties.
        /// </summary>
        LORVINOR.Models.Sport sport;

		public ActivityPage(TrackedActivity activity)
        {
            this.Title = "Activity";

            viewModel = new ActivityViewModel(this, 
                                              Dependencies.UserManager, 
                                              Dependencies.GALDALINServices, 
                                              AppConfiguration.Current, 
                                              Dependencies.Get<IActivityResourceService>(), 
                                              true,
                                              activity);
            this.BindingContext = viewModel;

            InitializeComponent();

            // The Edit toolbar item appears only for regular activities that have a sport, and it
            // runs the view model's MakeEditableCommand.
            if (activity.Type == ActivityModelExtension.ActivityTypes.Regular && activity.Sport != null)
            {
                ToolbarItem saveButton = new ToolbarItem
                {
                    Text = "Edit",
                    Command = viewModel.MakeEditableCommand,
                };
                ToolbarItems.Add(saveButton);
            }
        }

		public ActivityPage(LORVINOR.Models.Sport sport, ActivityListViewModel activityListViewModel)
        {
            this.sport = sport;
            this.Title = "Track an Activity";

            viewModel = new ActivityViewModel(this, 
                                              Dependencies.UserManager, 
                                              Dependencies.GALDALINServices, 
                                              AppConfiguration.Current, 
                                              Dependencies.Get<IActivityResourceService>(),
                                              sport);
            this.BindingContext = viewModel;
            InitializeComponent();
        }

        void Entry_Focused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android, the focused entry's Y position within scrollView is measured so the
                // page can scroll it to the top and keep it clear of the keyboard.
                var scrollViewTopYInLayout = (e.VisualElement as View).GetYInLayout(scrollView);
                scrollView.ScrollToAsync(0, scrollViewTopYInLayout, true);     
            }
        }

        async void Entry_Unfocused(object sender, FocusEventArgs e)
        {
			if (Device.RuntimePlatform == Device.Android)
			{
                // The keyboard is hidden on a worker thread, so the continuation marshals back to
                // the main thread before changing Buffer.IsVisible, which is a UI property.
                await Task.Run(()=> {
                    Dependencies.KeyboardHelperService.ForceHideKeyboard();
                }).ContinueWith((result)=> {
                    Device.BeginInvokeOnMainThread(()=> {
                        this.Buffer.IsVisible = false;
                    });
                });
			}
        }

        protected override void OnAppearing()
        {
            var vm = BindingContext as ActivityViewModel;
            if (vm != null)
            {
                // Edits resume while the page is visible and are suspended again in
                // OnDisappearing.
                vm.SuspendEdits = false;
            }

            base.OnAppearing();
        }

		protected override void OnDisappearing()
        {
			var vm = BindingContext as ActivityViewModel;
			if (vm != null)
			{
                vm.SuspendEdits = true;
			}

            base.OnDisappearing();
        }

        protected override AnalyticsProperties GetAnalyticsProperties()
        {
            AnalyticsProperties properties = base.GetAnalyticsProperties();
            properties.AddOrUpdate(PropertyKeys.SportId, viewModel?.Activity?.Sport?.SportID);
            // This writes the same SportId key as the line above, so the value from the sport
            // field is the one AddOrUpdate applies last.
            properties.AddOrUpdate(PropertyKeys.SportId, sport?.SportID);
            properties.AddOrUpdate(PropertyKeys.RoutineId, viewModel?.Activity?.Routine?.GaldalinWorkoutId);
            properties.AddOrUpdate(PropertyKeys.ActivityName, viewModel?.ActivityType);

            return properties;
        }

    }
}
