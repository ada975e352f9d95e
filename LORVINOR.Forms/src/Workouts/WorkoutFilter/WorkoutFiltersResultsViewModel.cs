/*
 * Shows the workout collections that matched a filter selection, grouped into categories, and lets
 * the user open a workout or reopen the filter page. The constructor stores the selected filters,
 * the last loaded workouts and the trainer list, then builds the categories through InitWorkouts.
 * The filter page calls back into that same path, so each new filter result replaces the shown
 * categories and is tracked again. InitWorkouts sets the list state, wraps every routine in a view
 * model bound to the shared workout command, and swaps the category collection on the main thread.
 * Analytics events are sent per filter only while the matching feature flag is available.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms.Workouts.WorkoutFilter
{
    public class WorkoutFiltersResultsViewModel : ViewModelBase
    {
        #region Private members

        /// <summary>
        /// Never reassigned and handed to each new filter page, so filtering again starts from the
        /// same workout data; the filter callback ignores the workouts and trainer list it
        /// receives.
        /// </summary>
        private readonly LORVINOR.Models.Workouts _lastLoadedWorkouts;
        private List<FilterChipsViewModel> _selectedFilters;
        private ExtendedStackLayoutState _workoutListState;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly List<string> _trainersList;
        #endregion

        #region Properties

        public List<FilterChipsViewModel> SelectedFilters
        {
            get => _selectedFilters;
            set
            {
                if (Equals(_selectedFilters, value))
                {
                    return;
                }

                _selectedFilters = value;
                OnPropertyChanged(nameof(SelectedFilters));
            }
        }

        /// <summary>
        /// Created once and refilled with Reset, so bindings keep pointing to the same collection.
        /// </summary>
        public SmartObservableCollection<WorkoutCategoryViewModel> PredefinedWorkouts { get; } = new SmartObservableCollection<WorkoutCategoryViewModel>();

        #endregion

        #region Lifecycle

        public WorkoutFiltersResultsViewModel(ContentPageBase pageBase, List<WorkoutCollection> filteredCollections, List<FilterChipsViewModel> selectedFilters, LORVINOR.Models.Workouts lastLoadedWorkouts, IFeatureAvailability featureAvailability, List<string> trainersList) : base(pageBase, null)
        {
            // SelectedFilters is assigned before InitWorkouts because the analytics step at the
            // end of InitWorkouts reads it.
            SelectedFilters = selectedFilters;
            _lastLoadedWorkouts = lastLoadedWorkouts;
            _featureAvailability = featureAvailability;
            _trainersList = trainersList;
            InitWorkouts(filteredCollections);
        }

        #endregion

        #region Commands

        /// <summary>
        /// A new Command is built on every read, unlike the lazily cached commands below, and the
        /// appearing handler it runs has an empty body.
        /// </summary>
        public ICommand AppearingCommand => new Command(async () => await OnAppear());
        /// <summary>
        /// These commands pass this view model as their execution delegate.
        /// </summary>
        public ICommand WorkoutSelectedCommand => LazyCommandInitializer(() => new ExtendedCommand<GALDALINWorkoutViewModel>(WorkoutSelectedCommandHandler, this));
        public ICommand OpenFilterCommand => LazyCommandInitializer(() => new ExtendedCommand(OpenFilterCommandHandler, this));

        #endregion

        #region Public methods

        public ExtendedStackLayoutState WorkoutListState
        {
            get => _workoutListState;
            set
            {
                if (_workoutListState == value)
                {
                    return;
                }
                SetProperty(ref _workoutListState, value);
            }
        }

        #endregion

        #region Private methods

        private async System.Threading.Tasks.Task OnAppear()
        {
        }

        private void InitWorkouts(List<WorkoutCollection> workouts)
        {
            // The state is chosen before any categories are built; an empty result gives
            // AlternateA, and the category collection is then reset to an empty list below.
            WorkoutListState = workouts.Any() ? ExtendedStackLayoutState.Default : ExtendedStackLayoutState.AlternateA;

            var categories = new List<WorkoutCategoryViewModel>();

            foreach (var collection in workouts)
            {
                var collectionRoutines = collection.Routines;
                var collectionRoutinesList = new SmartObservableCollection<GALDALINWorkoutViewModel>();
                foreach (var routine in collectionRoutines)
                {
                    // Every routine view model receives the collection's display name and the same
                    // WorkoutSelectedCommand, so tapping any workout goes through
                    // WorkoutSelectedCommandHandler.
                    collectionRoutinesList.Add(new GALDALINWorkoutViewModel(WorkoutSelectedCommand, Page, routine, collection.DisplayName));
                }

                categories.Add(new WorkoutCategoryViewModel(Page, collectionRoutinesList) { Name = collection.DisplayName });
            }

            // Only the collection swap is posted to the main thread; the view models are built on
            // the calling thread, and because the post is queued, the analytics call below can run
            // before the list is replaced.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PredefinedWorkouts.Reset(categories);
            });

            TrackFiltersToAnalytics();
        }

        private void TrackFiltersToAnalytics()
        {
            if (_featureAvailability.EnableWorkoutFilterAnalytics.IsAvailable)
            {
                //group applied filters
                string filterGroupId = System.Guid.NewGuid().ToString();
                // Each chip sends its own event with the same FilterId. For example, three
                // selected filters send three WorkoutFilters events sharing one id, and an empty
                // selection sends none.
                foreach (var filter in SelectedFilters)
                {
                    Analytics.Current.TrackEvent(Analytics.EventKeys.WorkoutFilters,
                       new AnalyticsProperties
                        {
                                { Analytics.PropertyKeys.FilterCategory, filter.FiltersGroupType.ToString() },
                                { Analytics.PropertyKeys.FilterValue, filter.TextAnalytics },
                                { Analytics.PropertyKeys.FilterId, filterGroupId }
                       });
                }
            }
        }

        private async System.Threading.Tasks.Task WorkoutSelectedCommandHandler(GALDALINWorkoutViewModel parameter)
        {
            await TryPushPageAsync(new GALDALINWorkoutPage(parameter));
        }

        private async System.Threading.Tasks.Task OpenFilterCommandHandler()
        {
            var workoutFilterPage = new WorkoutFilterPage((filteredCollections, selectedFilters, lastLoadedWorkouts, trainersList) =>
            {
                // The filter page's callback replaces the selection and rebuilds the list in this
                // same view model, which also sends the analytics again; it finishes
                // synchronously.
                SelectedFilters = selectedFilters;
                InitWorkouts(filteredCollections);
                return System.Threading.Tasks.Task.CompletedTask;
            }, _lastLoadedWorkouts, _trainersList);

            //set currently selected filters to filter page
            workoutFilterPage.SelectFilters(SelectedFilters);

            // The filter page is shown modally inside a transparent navigation page. Nothing
            // follows this await, so continuing off the UI thread after ConfigureAwait(false) has
            // no effect here.
            await TryPushPageModalAsync(new TransparentNavigationPage(workoutFilterPage)).ConfigureAwait(false);
        }

        #endregion
    }
}
