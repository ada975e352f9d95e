/*
 * Drives a page that lists predefined workouts grouped by category, plus one featured workout.
 * Appearing, or an incoming link, triggers a throttled refresh that fetches workouts from the
 * injected service and rebuilds the bound collections on the main thread. The last successful
 * result is kept so that later failed fetches can leave the list in place, and so that the filter
 * page has data to work with. Command handlers push workout, filter and result pages built from
 * that cached data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class PredefinedWorkoutsViewModel : ViewModelBase
    {
        /// <summary>
        /// Shown by the view when DisplayError is set; only the fetch error path assigns it.
        /// </summary>
        string errorText;
        bool isViewVisible;
        /// <summary>
        /// Set when the first fetch starts, so the first refresh always runs whatever the throttle
        /// says.
        /// </summary>
        bool hasInitiatedFirstFetch;
        string featuredWorkoutActionText;
        bool _isFilterPageAvailable;
        private readonly IEssentialsService _essentialsService;
        private readonly IPFX _galdalinServices;
        private IFeatureAvailability _featureAvailability;

        public PredefinedWorkoutsViewModel(ContentPageBase pageBase,
                                           IPFX galdalinServices,
                                           IEssentialsService essentialsService,
                                           IFeatureAvailability featureAvailability) : base(pageBase)
        {
            _essentialsService = essentialsService;
            _galdalinServices = galdalinServices;
            _featureAvailability = featureAvailability;
            _galdalinServices.ProfileDataChanged += GALDALINServices_ProfileDataChanged;
        }

        /// <summary>
        /// Never replaced by the fetch code; its contents are swapped in place with Reset so
        /// existing bindings stay attached.
        /// </summary>
        SmartObservableCollection<WorkoutCategoryViewModel> predefinedWorkouts = new SmartObservableCollection<WorkoutCategoryViewModel>();
        ExtendedStackLayoutState workoutListState = ExtendedStackLayoutState.Loading;
        /// <summary>
        /// Allows one refresh at a time, so overlapping appear and link events cannot run fetches
        /// in parallel.
        /// </summary>
        SemaphoreSlim refreshDataLock = new SemaphoreSlim(1);

        public bool IsFilterPageAvailable
        {
            get { return _isFilterPageAvailable; }
            set { SetProperty(ref _isFilterPageAvailable, value); }
        }

        public string FeaturedWorkoutActionText
        {
            get { return featuredWorkoutActionText; }
            set { SetProperty(ref featuredWorkoutActionText, value); }
        }

        public SmartObservableCollection<WorkoutCategoryViewModel> PredefinedWorkouts
        {

            get { return predefinedWorkouts; }
            set { SetProperty(ref predefinedWorkouts, value); }
        }

        bool displayTryBreaks;
        public bool DisplayTryBreaks
        {
            get { return displayTryBreaks; }
            set { SetProperty(ref displayTryBreaks, value); }
        }

        public ExtendedStackLayoutState WorkoutListState
        {
            get { return workoutListState; }
            set { SetProperty(ref workoutListState, value); }
        }

        GALDALINWorkoutViewModel featuredWorkout;
        public GALDALINWorkoutViewModel FeaturedWorkout
        {
            get { return featuredWorkout; }
            // Also raises a change for FeaturedWorkoutThumbnailUrl, because that property is
            // computed from this one.
            set { SetProperty(ref featuredWorkout, value, nameof(FeaturedWorkout), new List<string> { nameof(FeaturedWorkoutThumbnailUrl) }); }
        }

        public string FeaturedWorkoutThumbnailUrl
        {
            // Falls back to an empty string when there is no featured workout or it has no
            // thumbnail.
            get { return FeaturedWorkout?.ThumbnailURL ?? string.Empty; }
        }

        public bool IsViewVisible
        {
            get { return isViewVisible; }
            set { SetProperty(ref isViewVisible, value); }
        }

        public string ErrorText
        {
            get { return errorText; }
            set { SetProperty(ref errorText, value); }
        }

        bool displayError;
        public bool DisplayError
        {
            get { return displayError; }
            set { SetProperty(ref displayError, value); }
        }

        public ICommand TryThisWorkoutCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(TryThisWorkoutCommandHandler, this, commandName: "PredefinedWorkoutsViewModel.TryThisWorkout", needsNetworkConnection: true);
                });
            }
        }

        public ICommand WorkoutSelectedCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand<GALDALINWorkoutViewModel>(WorkoutSelectedCommandHandler, this, commandName: "PredefinedWorkoutsViewModel.WorkoutSelected", needsNetworkConnection: true);
                });
            }
        }
        public Command AppearingCommand
        {
            get
            {
                // A new Command is built on every get, unlike the lazily cached commands around
                // it.
                return new Command(OnAppear);
            }
        }
        public ICommand OpenFilterCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                    new ExtendedCommand(OpenFilterCommandHandler,
                                        this,
                                        commandName: nameof(OpenFilterCommand),
                                        needsNetworkConnection: true)
                    , nameof(OpenFilterCommand));
            }
        }
        private async Task TryThisWorkoutCommandHandler()
        {
            // Does nothing until a fetch has populated FeaturedWorkout.
            if (FeaturedWorkout != null)
            {
                await TryPushPageAsync(new GALDALINWorkoutPage(FeaturedWorkout));
            }
        }

        private async Task WorkoutSelectedCommandHandler(GALDALINWorkoutViewModel parameter)
        {
            await TryPushPageAsync(new GALDALINWorkoutPage(parameter));
            Logger.Current.Debug($"Selected Workout: {parameter.Name}");
        }
		/// <summary>
		/// Holds the last successfully loaded data. It is written only on the main thread and is
		/// cleared when an error replaces the list.
		/// </summary>
		LORVINOR.Models.Workouts lastLoadedWorkouts;
        /// <summary>
        /// The lambda's lastLoadedWorkouts parameter is whatever the filter page passes back, not
        /// this field. The field must be non-null when the command runs, because its
        /// FreeTrainersList is read here.
        /// </summary>
        private async Task OpenFilterCommandHandler() => await TryPushPageModalAsync(new TransparentNavigationPage(
            new WorkoutFilterPage((filteredCollections, selectedFilters, lastLoadedWorkouts, trainersList) => TryPushPageAsync(new WorkoutFiltersResultsPage(filteredCollections, selectedFilters, lastLoadedWorkouts, trainersList)), this.lastLoadedWorkouts, this.lastLoadedWorkouts.FreeTrainersList)));

        private async void OnAppear()
        {
            // Marked visible before the awaited refresh, so the flag is set even while data is
            // still loading.
            IsViewVisible = true;
            await RefreshDataAsync();
        }
        private async Task RefreshDataAsync() 
            => await Task.Run(async () =>
            {
                // A second caller waits here, then re-checks the conditions below, so it usually
                // skips the fetch the first caller just did.
                await refreshDataLock.WaitAsync();
                try
                {
                var key = "PredefinedWorkoutsViewModelDataReload";
                // Reloads on the first fetch, after an error, or when the configured number of
                // minutes has passed since the last recorded run for this key.
                if (!hasInitiatedFirstFetch ||
                WorkoutListState == ExtendedStackLayoutState.Error ||
                TaskLimiter.CheckIfNotExecutedWithinTimeframe(key, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PredefinedWorkoutsDataReloadTimeInMinutes))))
                {
                    // The timestamp is recorded before fetching, so a failing fetch still starts a
                    // new throttle window. Only the Error state check above forces a retry sooner.
                    TaskLimiter.SetExecutedToCurrentTime(key);
                    await FetchWorkouts(false);
                }
                }
                finally
                {
                // Released in finally so that an exception in the fetch cannot leave later
                // refreshes blocked forever.
                refreshDataLock.Release();
                }
            });

        private async Task<GALDALINServicesResponse<LORVINOR.Models.Workouts>> CheckIfForceUpdateNeeded(Task<GALDALINServicesResponse<LORVINOR.Models.Workouts>> workouts) {
            // Reads the response of the task passed in. If the app version is at or below the
            // literal version, and the result has empty free and premium trainer lists, it
            // requests workouts with the true flag. Otherwise it requests the default workouts
            // call again.
            if (Version.Parse(_essentialsService.AppVersionString) <= new Version("9.1.11") &&
                workouts.Result.Result != null && !workouts.Result.Result.FreeTrainersList.Any() && !workouts.Result.Result.PremiumTrainersList.Any()) {
                return await this._galdalinServices.GetWorkouts(true);
            }

            return await _galdalinServices.GetWorkouts();
        }

        /// <summary>
        /// Called with false from the refresh. A failure then replaces the list only if nothing has
        /// loaded yet.
        /// </summary>
        public async Task FetchWorkouts(bool replaceDataOnError)
        {
            hasInitiatedFirstFetch = true;
            WorkoutListState = ExtendedStackLayoutState.Loading;
            await Task.Delay(200);
            // An empty set, used only to clear the list on error.
            var categories = new SmartObservableCollection<WorkoutCategoryViewModel>() as IEnumerable<WorkoutCategoryViewModel>;
            GALDALINServicesResponse<LORVINOR.Models.Workouts> workouts;

            // The trainers workaround path goes through CheckIfForceUpdateNeeded when that feature
            // is available.
            if (_featureAvailability.EnableTrainersWorkaround.IsAvailable) {
                workouts = await CheckIfForceUpdateNeeded(_galdalinServices.GetWorkouts());
            } else {
                workouts = await _galdalinServices.GetWorkouts();
            }

            if (workouts.Error == null)
            {
                ReloadWorkouts(workouts.Result);
            }
            else if (workouts.Error != null && (replaceDataOnError || lastLoadedWorkouts == null))
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Clearing the cache here means the next error also takes this branch until a
                    // fetch succeeds.
                    lastLoadedWorkouts = null;
                    ErrorText = "Service Error";
                    DisplayError = true;
                    PredefinedWorkouts.Reset(categories);
                    WorkoutListState = ExtendedStackLayoutState.Error;
                });
            }
            else if (lastLoadedWorkouts != null)
                WorkoutListState = ExtendedStackLayoutState.Default;
        }

        private void ReloadWorkouts(LORVINOR.Models.Workouts workouts) {
            // The view models are built off the UI thread, and only the final swap is dispatched
            // to the main thread.
            var categories = new SmartObservableCollection<WorkoutCategoryViewModel>(); ;

            foreach (var collection in workouts.Collections) {
                var predefinedWorkouts = new SmartObservableCollection<GALDALINWorkoutViewModel>();
                foreach (var routine in collection.Routines) {
                    // Each routine gets the shared WorkoutSelectedCommand and its collection's
                    // display name.
                    predefinedWorkouts.Add(new GALDALINWorkoutViewModel(WorkoutSelectedCommand, Page, routine, collection.DisplayName));
                }

                categories.Add(new WorkoutCategoryViewModel(Page, predefinedWorkouts) { Name = collection.DisplayName });
            }

            MainThread.BeginInvokeOnMainThread(() => {
                PredefinedWorkouts.Reset(categories);
                FeaturedWorkout = new GALDALINWorkoutViewModel(WorkoutSelectedCommand, Page, workouts.FeaturedRoutine, "Featured Workout");
                FeaturedWorkoutActionText = string.IsNullOrEmpty(workouts.FeaturedRoutineActionText) ? "Try this workout" : workouts.FeaturedRoutineActionText;
                DisplayTryBreaks = true;
                DisplayError = false;
                WorkoutListState = ExtendedStackLayoutState.Default;
                // Assigned inside the dispatch, so until it runs, FetchWorkouts still sees the
                // previous value.
                lastLoadedWorkouts = workouts;
            });
            // Set outside the main-thread block, from the ShowWorkoutFilterPage availability flag.
            IsFilterPageAvailable = FeatureAvailability.ShowWorkoutFilterPage.IsAvailable;
        }

        public override Task<bool> HandleLink(LinkIntent data)
        {
            if (data?.Link != null)
            {
                var uri = new Uri(data.Link);
                // Empty segments are dropped, so the last segment is the ID. For example, a local
                // path of "/workouts/abc123/" gives ["workouts", "abc123"], and the ID is
                // "abc123".
                var parts = uri.LocalPath.Split('/').Where(s => !string.IsNullOrEmpty(s)).ToArray();
                var galdalinId = parts.LastOrDefault();

                // The selection runs once the refresh finishes, whether or not a fetch took place.
                // Either way the list reflects the latest data the throttle allowed.
                RefreshDataAsync()
                    .ContinueWith(t => SelectWorkout(galdalinId));

                // Returns at once; the refresh and selection continue in the background.
                return LinkHandled;
            }
            TrackWrongLink(data);
            return base.HandleLink(data);
        }

        void SelectWorkout(string galdalinId)
            => MainThread.BeginInvokeOnMainThread(() =>
            {
                // Searches every category's workouts. When no ID matches, including a null ID,
                // nothing is opened.
                var workout = PredefinedWorkouts.SelectMany(category => category.Workouts)
                                           .FirstOrDefault(workoutVM => workoutVM.ID == galdalinId);
                if (workout != null)
                    WorkoutSelectedCommand.Execute(workout);
            });

        void GALDALINServices_ProfileDataChanged(object sender, MemberProfile profile)
        {
        }
    }
}
