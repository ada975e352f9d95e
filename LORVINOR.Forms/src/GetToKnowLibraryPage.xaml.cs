/*
 * Loads a library of informational workouts for a page and opens a workout's page when one is
 * selected. Each time the page appears, OnAppear runs under a one-slot semaphore. It fetches again
 * on first load, after an error, or when TaskLimiter reports that the task id has not run within
 * the configured reload minutes. From the response it keeps the first content group whose display
 * name matches, and turns each collection that has routines into a named category of workout view
 * models.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GetToKnowLibraryPage : ContentPageBase
    {
        public GetToKnowLibraryPage()
        {
            InitializeComponent();

            // The view model keeps the page so it can push pages and pass it to the category and
            // workout view models it builds.
            BindingContext = new GetToKnowLibraryViewModel(this, Dependencies.GALDALINServices);
            
            NavigationBarBGColor = Xamarin.Forms.Color.Transparent;
        }
    }

    internal class GetToKnowLibraryViewModel : ViewModelBase
    {
        private const string GetToKnowWorkoutsContentGroupName = "INFORMATIONAL";
        
        private const string GetToKnowLibraryTaskId = "GetToKnowLibraryDataFetch";
        
        private readonly IPFX _galdalinServices;

        /// <summary>
        /// Count of one lets a single OnAppear run at a time, so overlapping appearances cannot
        /// fetch twice or interleave state changes.
        /// </summary>
        private readonly SemaphoreSlim _refreshDataLock = new SemaphoreSlim(1);

        private SmartObservableCollection<WorkoutCategoryViewModel> _predefinedWorkouts =
            new SmartObservableCollection<WorkoutCategoryViewModel>();
        
        private ExtendedStackLayoutState _workoutListState = ExtendedStackLayoutState.Loading;
        
        private string _errorText;

        /// <summary>
        /// Forces the first appearance to fetch without consulting TaskLimiter.
        /// </summary>
        private bool _isFirstLoad = true;
        
        public GetToKnowLibraryViewModel(ContentPageBase contentPageBase, IPFX galdalinServices) : base(contentPageBase)
        {
            _galdalinServices = galdalinServices;
            
            AppearingCommand = new Command(async () => await OnAppear());
            
            ErrorText = Strings.ServiceErrorText;
        }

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
        
        public string ErrorText
        {
            get => _errorText;
            set
            {
                if (string.Equals(_errorText, value, StringComparison.Ordinal))
                {
                    return;
                }
                
                SetProperty(ref _errorText, value);
            }
        }

        public SmartObservableCollection<WorkoutCategoryViewModel> PredefinedWorkouts
        {
            get => _predefinedWorkouts;
            set
            {
                if (Equals(_predefinedWorkouts, value))
                {
                    return;
                }
                
                SetProperty(ref _predefinedWorkouts, value);
            }
        }
        
        public ICommand AppearingCommand { get; }
        
        /// <summary>
        /// Every workout view model built from the response receives this command, so a selected
        /// workout reaches WorkoutSelectedCommandHandler.
        /// </summary>
        public ICommand WorkoutSelectedCommand =>
            LazyCommandInitializer(() => new ExtendedCommand<GALDALINWorkoutViewModel>(WorkoutSelectedCommandHandler));

        public async Task OnAppear()
        {
            // Release sits in finally so that a throwing fetch does not leave later appearances
            // waiting forever.
            await _refreshDataLock.WaitAsync();
            try
            {

            // Evaluation stops at the first true condition, so TaskLimiter is only consulted once
            // the first load is done and the list is not in Error.
            if (_isFirstLoad ||
                WorkoutListState == ExtendedStackLayoutState.Error ||
                TaskLimiter.CheckIfNotExecutedWithinTimeframe(GetToKnowLibraryTaskId,
                    TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PredefinedWorkoutsDataReloadTimeInMinutes)), true))
            {
                // Cleared before the fetch, so a failed first fetch is retried only through the
                // Error branch of the check above.
                _isFirstLoad = false;

                WorkoutListState = ExtendedStackLayoutState.Loading;

                var response = await _galdalinServices.GetWorkouts();

                if (response.Error != null || response.Result?.ContentGroups == null)
                {
                    // If an earlier load left 3 categories, a failed fetch keeps them visible in
                    // Default state. With none, the state becomes Error and the collection is
                    // reset to empty.
                    WorkoutListState =
                        PredefinedWorkouts.Any() ? ExtendedStackLayoutState.Default : ExtendedStackLayoutState.Error;

                    if (WorkoutListState == ExtendedStackLayoutState.Error)
                    {
                        PredefinedWorkouts.Reset(new SmartObservableCollection<WorkoutCategoryViewModel>());
                    }
                }
                else
                {
                    // Only the first group whose display name equals the constant exactly is used.
                    var categoryList = response.Result.ContentGroups.FirstOrDefault(cg =>
                        cg.DisplayName == GetToKnowWorkoutsContentGroupName);

                    // When no group matches or it has no collections, the previous list stays but
                    // the state still becomes Default.
                    if (categoryList?.Collections != null)
                    {
                        PredefinedWorkouts.Reset(BuildWorkoutCategoriesCollection(categoryList));
                    }

                    WorkoutListState = ExtendedStackLayoutState.Default;
                }
            }

            }
            finally
            {
                _refreshDataLock.Release();
            }
        }

        private SmartObservableCollection<WorkoutCategoryViewModel> BuildWorkoutCategoriesCollection(LORVINOR.Models.WorkoutContentGroup contentGroup)
        {
            var result = new SmartObservableCollection<WorkoutCategoryViewModel>();

            // Collections A with 2 routines, B with null routines and C with 0 routines give one
            // category named A holding 2 workouts.
            foreach (var collection in contentGroup.Collections)
            {
                // Select is deferred, so Any() builds and discards a first view model before the
                // collection constructor enumerates the sequence again.
                var workouts = collection.Routines?
                    .Select(r => new GALDALINWorkoutViewModel(WorkoutSelectedCommand, Page, r, collection.DisplayName));

                if (workouts != null && workouts.Any())
                {
                    result.Add(new WorkoutCategoryViewModel(Page, new SmartObservableCollection<GALDALINWorkoutViewModel>(workouts))
                    {
                        Name = collection.DisplayName
                    });
                }
            }

            return result;
        }
        
        private async Task WorkoutSelectedCommandHandler(GALDALINWorkoutViewModel parameter)
        {
            // Opens the informational page for the workout the command was executed with.
            await TryPushPageAsync(new InformationalWorkoutPage(parameter));
        }
    }
}
