/*
 * Loads workouts from the GALDALIN service, keeps only the content group whose display name is
 * exactly "PREMIUM", and exposes it as categories plus a featured workout for binding. Appearing
 * runs RefreshDataAsync, which serializes reloads with a one-slot semaphore on a background task.
 * It fetches only on the first appearance, after an error, or when the reload time limit allows.
 * FetchWorkouts then either rebuilds the lists, keeps the previous data, or switches to the error
 * state, with list and property updates posted to the main thread. The cached full and
 * premium-only workout sets feed the filter page opened by OpenFilterCommand.
 */
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Forms;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Screen model for premium workouts. It fetches workouts from GALDALIN, turns the "PREMIUM" content
    /// group into categories, and exposes the featured workout, the error state and navigation
    /// commands.
    /// </summary>
    public class NewPremiumContentViewModel : ViewModelBase
    {
        #region LazyCommandInitializer
        /// <summary>
        /// Matched with == against each content group's DisplayName, so the match is ordinal and
        /// case-sensitive; a group named "Premium" would not match.
        /// </summary>
        private readonly string _galdalinPremiumContentId = "PREMIUM";
        #endregion

        #region Services & Service Handlers
        /// <summary>
        /// Workout data source; this class only calls GetWorkouts(false) on it.
        /// </summary>
        private LORVINOR.Core.IPFX _galdalinServices;
        #endregion

        #region Private Backing Fields
        /* Note: All backing fields MUST begin with an underscore */
        private bool _hasInitiatedFirstFetch;
        private bool _isFilterPageAvailable;
        private bool _isViewVisible;

        /// <summary>
        ///     Backing field for <see cref="WorkoutListState"/> property.
        /// </summary>
        private ExtendedStackLayoutState _workoutListState = ExtendedStackLayoutState.Loading;

        /// <summary>
        ///     Backing field for <see cref="ErrorText"/> property.
        /// </summary>
        private string _errorText;

        /// <summary>
        ///     Backing field for <see cref="DisplayError"/> property.
        /// </summary>
        private bool _displayError;

        /// <summary>
        ///     Backing field for <see cref="PredefinedWorkouts"/> property.
        /// </summary>
        private SmartObservableCollection<WorkoutCategoryViewModel> _predefinedWorkouts;

        /// <summary>
        ///     Backing field for <see cref="FeaturedWorkout"/> property.
        /// </summary>
        private GALDALINWorkoutViewModel _featuredWorkout;

        /// <summary>
        ///     Backing field for <see cref="FeaturedWorkoutActionText"/> property.
        /// </summary>
        private string _featuredWorkoutActionText;

        /// <summary>
        ///     Backing field for <see cref="DisplayTryBreaks"/> property.
        /// </summary>
        private bool _displayTryBreaks;

        /// <summary>
        /// One slot, so only one RefreshDataAsync body runs at a time; a second appearance waits,
        /// then re-evaluates the reload conditions against the state the first run left.
        /// </summary>
        private SemaphoreSlim _refreshDataLock = new SemaphoreSlim(1);

        /// <summary>
        ///     Stores last loaded workouts list received from GALDALIN at Workouts endpoint.
        /// </summary>
        private LORVINOR.Models.Workouts lastLoadedWorkouts;

        /// <summary>
        ///     Stores last loaded premium workouts list received from GALDALIN at Workouts endpoint.
        /// </summary>
        private LORVINOR.Models.Workouts _lastLoadedPremiumWorkouts;
        #endregion

        #region Public Properties
        /// <summary>
        /// Built anew on each read; it runs OnAppear, which marks the view visible before
        /// refreshing.
        /// </summary>
        public Command AppearingCommand => new Command(async () => await OnAppear());

        /// <summary>
        /// Passed into every GALDALINWorkoutViewModel created in ReloadWorkouts, the featured one
        /// included, so a tap on any workout reaches WorkoutSelectedCommandHandler.
        /// </summary>
        public ICommand WorkoutSelectedCommand => LazyCommandInitializer(() =>
            new ExtendedCommand<GALDALINWorkoutViewModel>(WorkoutSelectedCommandHandler, this));

        public ICommand OpenFilterCommand => LazyCommandInitializer(() =>
            new ExtendedCommand(OpenFilterCommandHandler, this));

        /// <summary>
        ///     Gets or sets if workout filter page is available
        /// </summary>
        public bool IsFilterPageAvailable
        {
            get => _isFilterPageAvailable;
            set
            {
                if (_isFilterPageAvailable == value) return;
                SetProperty(ref _isFilterPageAvailable, value);
            }
        }

        public bool IsViewVisible
        {
            get => _isViewVisible;
            set
            {
                if (_isViewVisible == value) return;
                SetProperty(ref _isViewVisible, value);
            }
        }

        public ExtendedStackLayoutState WorkoutListState
        {
            get => _workoutListState;
            set
            {
                if (_workoutListState == value) return;
                SetProperty(ref _workoutListState, value);
            }
        }

        public string ErrorText
        {
            get => _errorText;
            set
            {
                if (string.Equals(_errorText, value, StringComparison.Ordinal)) return;
                SetProperty(ref _errorText, value);
            }
        }

        public bool DisplayError
        {
            get => _displayError;
            set
            {
                if (_displayError == value) return;
                SetProperty(ref _displayError, value);
            }
        }

        public SmartObservableCollection<WorkoutCategoryViewModel> PredefinedWorkouts
        {
            get => _predefinedWorkouts;
            set
            {
                if (Equals(_predefinedWorkouts, value)) return;
                SetProperty(ref _predefinedWorkouts, value);
            }
        }

        /// <summary>
        ///     Featured workout, coming from GALDALIN.
        /// </summary>
        public GALDALINWorkoutViewModel FeaturedWorkout
        {
            get => _featuredWorkout;
            set
            {
                if (Equals(_featuredWorkout, value)) return;
                // The extra list names FeaturedWorkoutThumbnailUrl as a dependent property, so
                // bindings to the thumbnail refresh when the featured workout changes.
                SetProperty(ref _featuredWorkout, value, nameof(FeaturedWorkout), new List<string> { nameof(FeaturedWorkoutThumbnailUrl) });
                OnPropertyChanged(nameof(FeaturedWorkout));
            }
        }

        /// <summary>
        ///     Featured workout action text, coming from GALDALIN.
        /// </summary>
        public string FeaturedWorkoutActionText
        {
            get => _featuredWorkoutActionText;
            set
            {
                if (string.Equals(_featuredWorkoutActionText, value, StringComparison.Ordinal)) return;
                SetProperty(ref _featuredWorkoutActionText, value);
            }
        }

        /// <summary>
        ///     Display Breaks/No Breaks Segmented Control
        /// </summary>
        public bool DisplayTryBreaks
        {
            get => _displayTryBreaks;
            set
            {
                if (_displayTryBreaks == value) return;
                SetProperty(ref _displayTryBreaks, value);
            }
        }

        public string FeaturedWorkoutThumbnailUrl
        {
            // Falls back to an empty string while no featured workout is loaded or its
            // ThumbnailURL is null.
            get => FeaturedWorkout?.ThumbnailURL ?? string.Empty;
        }
        #endregion

        #region Constructors
        public NewPremiumContentViewModel(ContentPageBase pageBase, IPFX galdalinServices) : base(pageBase)
        {
            _galdalinServices = galdalinServices;

            // Starts empty so SetErrorState and ReloadWorkouts can call Reset on it before any
            // data has arrived.
            _predefinedWorkouts = new SmartObservableCollection<WorkoutCategoryViewModel>();
        }
        #endregion

        #region Handlers
        private async Task OnAppear()
        {
            IsViewVisible = true;

            await RefreshDataAsync();
        }
        
        private async Task RefreshDataAsync()
        {
            // Runs the whole check-and-fetch off the calling thread; the UI-bound changes inside
            // FetchWorkouts and ReloadWorkouts are posted back with
            // MainThread.BeginInvokeOnMainThread.
            await Task.Run(async () => 
            {
                await _refreshDataLock.WaitAsync();
                try
                {

                var identifier = "NewPremiumContentViewModelDataReload";

                // Fetches when no fetch has started yet, when the last attempt ended in Error, or
                // when the TaskLimiter check passes for this identifier and the configured
                // PredefinedWorkoutsDataReloadTimeInMinutes.
                if (!_hasInitiatedFirstFetch || WorkoutListState == ExtendedStackLayoutState.Error ||
                    TaskLimiter.CheckIfNotExecutedWithinTimeframe(identifier, TimeSpan.FromMinutes(
                        AppConfiguration.Current.Get(x => x.Settings.PredefinedWorkoutsDataReloadTimeInMinutes)), false))
                {
                    // The timestamp is recorded before fetching, so it is set whether or not the
                    // fetch succeeds; after a failure, the Error state check above still lets the
                    // next appearance fetch.
                    TaskLimiter.SetExecutedToCurrentTime(identifier);

                    await FetchWorkouts(false);
                }
                }
                finally
                {
                // Released in finally so an exception in FetchWorkouts cannot leave later
                // refreshes waiting on the semaphore.
                _refreshDataLock.Release();
                }
            });
        }

        /// <summary>
        /// When replaceDataOnError is true, any service error clears the shown data;
        /// RefreshDataAsync passes false, which keeps previously loaded workouts where possible.
        /// </summary>
        public async Task FetchWorkouts(bool replaceDataOnError)
        {
            // Set first so RefreshDataAsync stops treating later appearances as the first, even if
            // this fetch fails.
            _hasInitiatedFirstFetch = true;

            WorkoutListState = ExtendedStackLayoutState.Loading;

            await Task.Delay(200);

            var result = await _galdalinServices.GetWorkouts(false);

            // Success needs both no error and non-null content groups; the branches below choose
            // between keeping old data and showing the error.
            if (result.Error == null && result.Result?.ContentGroups != null)
            {
                ReloadWorkouts(result.Result);
            }
            else if (result.Error != null && (replaceDataOnError || lastLoadedWorkouts == null || result.Result?.ContentGroups == null))
            {
                // Reached on an error when replacing is requested, when nothing was loaded before,
                // or when the response has no groups. For example, an error with
                // replaceDataOnError false and earlier data present skips this branch and keeps
                // that data.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    SetErrorState();
                });
            }
            else if (lastLoadedWorkouts != null)
            {
                // Keeps the previously shown workouts. Reached on an error when old data and
                // groups are present, or on no error with missing groups and old data.
                WorkoutListState = ExtendedStackLayoutState.Default;
            }
            else if (result.Result?.ContentGroups == null)
            {
                // Remaining case: no error, no content groups and nothing loaded before.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    SetErrorState();
                });
            }
        }

        private void SetErrorState()
        {
            // Clearing the caches makes OpenFilterCommandHandler return early and sends a later
            // failed fetch into the error branch again.
            lastLoadedWorkouts = null;
            _lastLoadedPremiumWorkouts = null;

            ErrorText = LORVINOR.Forms.Resources.Strings.ServiceErrorText;
            DisplayError = true;

            PredefinedWorkouts.Reset(new SmartObservableCollection<WorkoutCategoryViewModel>());

            // The Error state makes the next RefreshDataAsync fetch regardless of the reload
            // interval.
            WorkoutListState = ExtendedStackLayoutState.Error;
        }

        private void ReloadWorkouts(LORVINOR.Models.Workouts workouts)
        {          
            // Every group named "PREMIUM" is processed; if none matches, nothing here changes and
            // WorkoutListState stays at Loading, where FetchWorkouts left it.
            foreach (var premiumCategory in workouts.ContentGroups)
            {
                if(premiumCategory.DisplayName == _galdalinPremiumContentId)
                {
                    SmartObservableCollection<WorkoutCategoryViewModel> premiumCategories = new SmartObservableCollection<WorkoutCategoryViewModel>();

                    foreach(var premiumCollections in premiumCategory.Collections)
                    {
                        var workoutViewModels = new SmartObservableCollection<GALDALINWorkoutViewModel>();

                        foreach(var premiumRoutines in premiumCollections.Routines)
                        {
                            workoutViewModels.Add(new GALDALINWorkoutViewModel(
                                WorkoutSelectedCommand,
                                Page,
                                premiumRoutines,
                                premiumCollections.DisplayName
                            ));
                        }

                        // Collections with no routines get no category, so only non-empty rows are
                        // shown.
                        if (workoutViewModels.Any())
                        {
                            premiumCategories.Add(new WorkoutCategoryViewModel(Page, workoutViewModels)
                                {
                                    Name = premiumCollections.DisplayName
                                }
                            );
                        }
                    }

                    // Categories are built on the background thread and applied here together with
                    // the featured workout, so the bound properties change on the UI thread.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        PredefinedWorkouts.Reset(premiumCategories);
                        
                        FeaturedWorkout = new GALDALINWorkoutViewModel(
                            WorkoutSelectedCommand,
                            Page,
                            workouts.FeaturedRoutine,
                            "Featured Workout"
                        );

                        // Example: a null or empty FeaturedRoutineActionText shows "Try this
                        // workout"; any other text is used as is.
                        FeaturedWorkoutActionText = string.IsNullOrEmpty(workouts.FeaturedRoutineActionText)
                                            ? "Try this workout"
                                            : workouts.FeaturedRoutineActionText;
                        DisplayTryBreaks = true;
                        DisplayError = false;

                        WorkoutListState = ExtendedStackLayoutState.Default;

                        // Set inside the posted callback, so OpenFilterCommandHandler and later
                        // FetchWorkouts calls see the new data only after this callback runs.
                        lastLoadedWorkouts = workouts;

                        // Copies the premium group's collection list into a new Workouts that has
                        // only Collections set here; this is what the filter page receives.
                        _lastLoadedPremiumWorkouts = new LORVINOR.Models.Workouts
                        {
                            Collections = new List<WorkoutCollection>(premiumCategory.Collections)
                        };
                    });

                    // Runs on the current thread for each matching group, not inside the posted
                    // callback.
                    IsFilterPageAvailable = FeatureAvailability.ShowWorkoutFilterPage.IsAvailable;
                }
            }
        }

        private async Task WorkoutSelectedCommandHandler(GALDALINWorkoutViewModel parameter)
        {
            // Pushes the detail page for the tapped workout, then logs its name.
            await TryPushPageAsync(new GALDALINWorkoutPage(parameter), true);
            Logger.Current.Debug($"Selected Premium Workout: {parameter.Name}");
        }

        private async Task OpenFilterCommandHandler()
        {
            // Does nothing until a successful load has been applied, and again after SetErrorState
            // has cleared the cache.
            if (lastLoadedWorkouts == null) return;
            // The filter page gets the premium-only collections and the full response's
            // PremiumTrainersList. Its callback pushes a results page with the filtered
            // collections, chosen filters, premium set and trainers list it hands back.
            await TryPushPageModalAsync(new TransparentNavigationPage(new WorkoutFilterPage(async (filteredCollections, selectedFilters, lastLoadedPremiumWorkouts, trainersList) =>
            {
                await TryPushPageAsync(new WorkoutFiltersResultsPage(filteredCollections, selectedFilters, lastLoadedPremiumWorkouts, trainersList), true);
            },
            _lastLoadedPremiumWorkouts, lastLoadedWorkouts.PremiumTrainersList)), true);
        }
        #endregion
    }
}
