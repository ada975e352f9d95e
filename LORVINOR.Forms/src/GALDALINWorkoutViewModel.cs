/*
 * View model for one predefined workout routine. The constructor fills the display properties from
 * a summary routine and leaves the state at Loading. LoadDetailedRoutine then fetches the full
 * routine by ID, refills those properties and rebuilds the circuit list. It also subscribes to
 * profile changes so the same load runs again later. The circuit list is guarded by a lock shared
 * with GetWorkoutSectionsShallowCopy. Starting a workout needs a finished, error-free load and
 * also depends on whether the navigation bar back button was used. Selecting an exercise fetches
 * its video and opens a details page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Models;
using Xamarin.Forms;
using Xamarin.Essentials;
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Utilities;
using LORVINOR.OSDepend;
using LORVINOR.Core.Extensions;

namespace LORVINOR.Forms
{
    public class GALDALINWorkoutViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared by LoadDetailedRoutine and GetWorkoutSectionsShallowCopy, so a copy is never
        /// taken between the Clear and the Reset of the circuit list.
        /// </summary>
        private readonly object workoutSectionLock = new object();
        private string title = "Workouts";
        private string name = string.Empty;
        private string description = string.Empty;
        private string duration = string.Empty;
        private string thumbnailURL = string.Empty;
        private string bodyArea = string.Empty;
        private string workoutCategory = string.Empty;
        private string workoutDifficulty = string.Empty;
        private bool previouslyCompleted;
        private bool isSeperatorVisible;
        private ListViewState listViewState;
        private SmartObservableCollection<GALDALINWorkoutCircuitViewModel> workoutSections;
        private bool showHeader = true;
        private ICommand onItemTappedCommand;
        private string id;
        private bool playEnabled;
        private int calories;
        private string equipment;

        /// <summary>
        /// Fills only summary data: WorkoutSections stays empty and the state stays Loading until
        /// LoadDetailedRoutine runs. selectedWorkout becomes OnItemTappedCommand, and the category
        /// is only stored for analytics.
        /// </summary>
        public GALDALINWorkoutViewModel(ICommand selectedWorkout, ContentPageBase contentPage, PredefinedRoutine routine, string selectedCategoryForTracking = null)
            : base(contentPage)
        {
            OnItemTappedCommand = selectedWorkout;
            ListViewState = ListViewState.Loading;
            Title = title;
            WorkoutSections = new SmartObservableCollection<GALDALINWorkoutCircuitViewModel>();
            Name = routine.Name;
            ID = routine.GaldalinWorkoutId;
            CategoryForTracking = selectedCategoryForTracking;
            Format = routine.Format;
            // The cast drops fractional seconds, so a TotalDuration of 1800.7 seconds is formatted
            // from 1800.
            DurationInMinutes = ToDisplayTime((int)routine.TotalDuration.TotalSeconds);
            PreviouslyCompleted = routine.PreviouslyCompleted == PredefinedRoutine.Completion.Yes;
            ThumbnailURL = routine.ThumbnailURL;
            BodyArea = routine?.RoutineBodyArea.DisplayName();
            Description = routine.Description;
            // A routine with no calorie estimate shows 0.
            Calories = routine.PotentialCaloriesBurned ?? 0;
            DifficultyLevel = routine.DifficultyLevel;
            WorkoutDifficulty = routine.DifficultyLevel.DisplayName();
            // Only the first content type is kept; a null list gives null.
            ContentType = routine.ContentType?.FirstOrDefault();
            LongformVideoSource = new UriVideoSource
            {
                Uri = routine.LongFormVideoURL
            };

            // The separator sits between difficulty and body area, so it shows only when both
            // texts are non-empty.
            IsSeperatorVisible = !string.IsNullOrEmpty(WorkoutDifficulty) && !string.IsNullOrEmpty(BodyArea);

            var equipmentList = new List<string>();
            // Each equipment entry's display name is collected, and GetStringList turns the list
            // into the single Equipment string.
            foreach (var equipment in routine.Equipment.AsNotNull())
            {
                equipmentList.Add(equipment.DisplayName());
            }

            Equipment = equipmentList.GetStringList();
            ListViewState = ListViewState.Loading;
        }

        /// <summary>
        /// Runs the full reload whenever the service reports changed profile data, so values such
        /// as PreviouslyCompleted are refreshed.
        /// </summary>
        private async void GALDALINServices_ProfileDataChanged(object sender, MemberProfile e)
        {
            await LoadDetailedRoutine();
        }

        public async Task LoadDetailedRoutine()
        {
            // Removing before adding keeps exactly one subscription, however many times this
            // method is called.
            Dependencies.GALDALINServices.ProfileDataChanged -= GALDALINServices_ProfileDataChanged;
            Dependencies.GALDALINServices.ProfileDataChanged += GALDALINServices_ProfileDataChanged;

            // ListViewState drives bound UI and PlayEnabled, so its changes are queued on the main
            // thread.
            Device.BeginInvokeOnMainThread(() => { ListViewState = ListViewState.Loading; });
            GALDALINServicesResponse<PredefinedRoutine> getRoutine = await Dependencies.GALDALINServices.GetPredefinedWorkout(ID);
            // On a failed fetch the header is hidden and the state becomes Error, which also turns
            // PlayEnabled off. The summary values from the constructor stay in place.
            if (getRoutine.Error != null)
            {
                ShowHeader = false;
                Device.BeginInvokeOnMainThread(() => { ListViewState = ListViewState.Error; });
                return;
            }

            ShowHeader = true;
            Name = getRoutine.Result.Name;
            ID = getRoutine.Result.GaldalinWorkoutId;
            DurationInMinutes = ToDisplayTime((int)getRoutine.Result.TotalDuration.TotalSeconds);
            PreviouslyCompleted = getRoutine.Result.PreviouslyCompleted == PredefinedRoutine.Completion.Yes;
            // A thumbnail already set by the constructor wins; the fetched one is used only when
            // the current value is null or empty.
            ThumbnailURL = string.IsNullOrEmpty(ThumbnailURL) ? getRoutine.Result.ThumbnailURL : ThumbnailURL;
            BodyArea = getRoutine.Result?.RoutineBodyArea.DisplayName();
            Description = getRoutine.Result.Description;
            Calories = getRoutine.Result.PotentialCaloriesBurned ?? 0;
            DifficultyLevel = getRoutine.Result.DifficultyLevel;
            WorkoutDifficulty = getRoutine.Result.DifficultyLevel.DisplayName();

            IsSeperatorVisible = !string.IsNullOrEmpty(WorkoutDifficulty) && !string.IsNullOrEmpty(BodyArea);

            var equipmentList = new List<string>();
            foreach (var equipment in getRoutine.Result.Equipment.AsNotNull())
            {
                equipmentList.Add(equipment.DisplayName());
            }

            Equipment = equipmentList.GetStringList();

            // The new circuit view models are built in a separate collection and handed to Reset
            // in one call, all inside the lock.
            lock (workoutSectionLock)
            {
                WorkoutSections.Clear();
                var sections = new SmartObservableCollection<GALDALINWorkoutCircuitViewModel>();
                foreach (var section in getRoutine.Result.Circuits)
                {
                    GALDALINWorkoutCircuitViewModel circuit = new GALDALINWorkoutCircuitViewModel(Page, section);
                    sections.Add(circuit);
                }

                WorkoutSections.Reset(sections);
            }

            // Default is the only state in which StartWorkoutCommandHandler starts a workout.
            Device.BeginInvokeOnMainThread(() => { ListViewState = ListViewState.Default; });
        }

        /// <summary>
        /// Returns a new collection holding the same circuit view model instances, taken under the
        /// lock. Callers can enumerate it while a reload replaces WorkoutSections.
        /// </summary>
        public SmartObservableCollection<GALDALINWorkoutCircuitViewModel> GetWorkoutSectionsShallowCopy()
        {
            lock (workoutSectionLock)
            {
                var sections = new SmartObservableCollection<GALDALINWorkoutCircuitViewModel>();
                foreach (var section in WorkoutSections)
                {
                    sections.Add(section);
                }

                return sections;
            }
        }

        public bool ShowHeader
        {
            get => showHeader;
            set => SetProperty(ref showHeader, value);
        }

        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        public string ID
        {
            get => id;
            set => SetProperty(ref id, value);
        }

        public string DurationInMinutes
        {
            get => duration;
            set => SetProperty(ref duration, value);
        }

        public string Description
        {
            get => description;
            set => SetProperty(ref description, value);
        }

        public string Equipment
        {
            get => equipment;
            set => SetProperty(ref equipment, value);
        }

        public MemberProfile.FitnessExperiences DifficultyLevel { get; set; }

        public string WorkoutDifficulty
        {
            get => workoutDifficulty;
            set => SetProperty(ref workoutDifficulty, value);
        }

        public UriVideoSource LongformVideoSource { get; }

        public int Calories
        {
            get => calories;
            set => SetProperty(ref calories, value);
        }

        public string ThumbnailURL
        {
            get => thumbnailURL;
            set => SetProperty(ref thumbnailURL, value);
        }

        public string BodyArea
        {
            get => bodyArea;
            set => SetProperty(ref bodyArea, value);
        }

        public bool PlayEnabled
        {
            get => playEnabled;
            set => SetProperty(ref playEnabled, value);
        }

        public bool IsSeperatorVisible
        {
            get => isSeperatorVisible;
            set => SetProperty(ref isSeperatorVisible, value);
        }

        public ListViewState ListViewState
        {
            get => listViewState;
            set
            {
                // PlayEnabled follows the state: true for Loading and Default, false only for
                // Error.
                SetProperty(ref listViewState, value);
                PlayEnabled = value != ListViewState.Error;
            }
        }

        public bool PreviouslyCompleted
        {
            get => previouslyCompleted;
            set => SetProperty(ref previouslyCompleted, value);
        }

        public RoutineFormat? Format { get; set; }
        public string CategoryForTracking { get; set; }
        public string ContentType { get; set; }

        public SmartObservableCollection<GALDALINWorkoutCircuitViewModel> WorkoutSections
        {
            get => workoutSections;
            set => SetProperty(ref workoutSections, value);
        }

        public ICommand OnItemTappedCommand
        {
            get => onItemTappedCommand;
            protected set => SetProperty(ref onItemTappedCommand, value);
        }

        public ICommand StartWorkoutCommand => LazyCommandInitializer(() => new ExtendedCommand(StartWorkoutCommandHandler, this, "GALDALINWorkoutViewModel.StartWorkout", true, true, true, this));

        public ICommand ExerciseSelectedCommand => LazyCommandInitializer(() => new ExtendedCommand<GALDALINExerciseViewModel>(SelectExerciseCommandHandler, this, "GALDALINWorkoutViewModel.ExerciseSelected", true, true, true, this));

        private bool _navBarBackButtonClicked;
        private ICommand _navigationBarBackButtonClickedCommand;

        /// <summary>
        /// Records that the navigation bar back button was pressed; StartWorkoutCommandHandler
        /// reads the flag to skip its own page pop.
        /// </summary>
        public ICommand NavigationBarBackButtonClickedCommand =>
            _navigationBarBackButtonClickedCommand ?? (_navigationBarBackButtonClickedCommand = new Command(() =>
            {
                _navBarBackButtonClicked = true;
            }));

        private ICommand _beforeAppearingCommand;

        /// <summary>
        /// Clears the back-button flag before the page appears, so a press from an earlier visit
        /// does not carry over.
        /// </summary>
        public ICommand BeforeAppearingCommand =>
            _beforeAppearingCommand ?? (_beforeAppearingCommand = new Command(() =>
            {
                _navBarBackButtonClicked = false;
            }));

        /// <summary>
        /// Seconds are turned into a TimeSpan, and GetTotalMinutesRounded produces the minute text
        /// shown as DurationInMinutes.
        /// </summary>
        private static string ToDisplayTime(int timeInSeconds)
        {
            return TimeSpan.FromSeconds(timeInSeconds).GetTotalMinutesRounded(true);
        }

        /// <summary>
        /// Does nothing while loading or after an error. If the back button was not pressed, the
        /// current page is popped without animation first. Format then picks the page: Fullscreen
        /// pushes FullscreenWorkoutPage inside a TransparentNavigationPage, and StartScreen pushes
        /// it without the wrapper. Null or any other format pushes PerformWorkoutPage inside a
        /// TransparentNavigationPage.
        /// </summary>
        private async Task StartWorkoutCommandHandler()
        {
            if (ListViewState == ListViewState.Default)
            {
                if (!_navBarBackButtonClicked)
                {
                    await PopPageAsync(false);
                }
                
                switch (Format)
                {
                    case RoutineFormat.Fullscreen:
                        await TryPushPageModalAsync(new TransparentNavigationPage(new FullscreenWorkoutPage(this)));
                        break;
                    case RoutineFormat.StartScreen:
                        // This pop is only queued on the main thread and not awaited, so the modal
                        // push below proceeds at once.
                        MainThread.BeginInvokeOnMainThread(()=>{
                            Page.Navigation.PopAsync(false);
                        });
                        await TryPushPageModalAsync(new FullscreenWorkoutPage(this));
                        break;
                    default:
                        await TryPushPageModalAsync(new TransparentNavigationPage(new PerformWorkoutPage(this)));
                        break;
                }
            }
        }

        /// <summary>
        /// Fetches the tapped exercise by its ID. A null result means the fetch failed and an alert
        /// was already shown, so nothing is pushed.
        /// </summary>
        private async Task SelectExerciseCommandHandler(GALDALINExerciseViewModel arg)
        {
            var exercise = await GetExercise(arg.GALDALINExerciseId);
            if (exercise != null)
            {
                var exerciseViewModel = new WorkoutVideoItemViewModel(Page)
                {
                    Title = exercise.Title,
                    ThumbnailURL = exercise.ThumbnailUrl,
                    VideoURL = exercise.VideoURL,
                    Description = exercise.Description,
                    Tags = new List<WorkoutVideoTagViewModel>(),
                    Tips = exercise.Tips,
                    TrackingId = exercise.GaldalinExerciseId
                };

                // Each exercise attribute becomes one tag on the details view model.
                foreach (var attribute in exercise.Attributes)
                {
                    exerciseViewModel.Tags.Add(new WorkoutVideoTagViewModel(Page, attribute));
                }

                await TryPushPageAsync(new WorkoutVideoDetailsPage(exerciseViewModel));
            }
        }

        private async Task<ExerciseVideo> GetExercise(string argGaldalinExerciseId)
        {
            ExerciseVideo result = null;

            var sourceResponse = await Dependencies.GALDALINServices.GetExerciseVideo(argGaldalinExerciseId, false);

            // On error, an alert is queued on the main thread without being awaited, and null is
            // returned to the caller.
            if (sourceResponse.Error != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    UserDialogs.Instance.AlertAsync("Unable to retrieve exercise video.", "Sorry!");
                });
                return result;
            }

            result = sourceResponse.Result;

            return result;
        }

        /// <summary>
        /// Starts from the base properties and adds or overwrites the routine ID, content type,
        /// tracking category and format. A null Format is passed as a null value.
        /// </summary>
        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            var properties = base.GetAnalyticsPropertiesForCommand(command);
            properties.AddOrUpdate(Analytics.PropertyKeys.RoutineId, ID);
            properties.AddOrUpdate(Analytics.PropertyKeys.ContentType, ContentType);
            properties.AddOrUpdate(Analytics.PropertyKeys.Category, CategoryForTracking);
            properties.AddOrUpdate(Analytics.PropertyKeys.Format, Format?.ToString());

            return properties;
        }
    }
}
