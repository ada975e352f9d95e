/*
 * Builds a searchable list of activities from sport definitions fetched from a service. OnAppear
 * decides whether to fetch: on first appearance, after an error, or when TaskLimiter reports no
 * fetch within the configured reload minutes. LoadActivityListAsync then turns each sport flagged
 * AddVisible into an item, sorts the items by name into AllActivities, and fills
 * FilteredActivities through Filter using SearchText. Filter also sets ListState as a side effect.
 * Selecting an item pushes an ActivityPage for its sport and then clears the selection.
 */
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using LORVINOR.Models;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ActivityListViewModel : ViewModelBase
    {
        private readonly IPFX _galdalinServices;
        private readonly IEssentialsService _essentialsService;

        private ActivityListItemViewModel selectedItem;
        private bool hasInitiatedFirstFetch;
        private SmartObservableCollection<ActivityListItemViewModel> filteredActivities;
        private bool isViewVisible;
        /// <summary>
        /// Starts as Loading, and the catch block in LoadActivityListAsync relies on that to tell a
        /// failed first load from a failure after a list was already shown.
        /// </summary>
        private ListViewState listViewState = ListViewState.Loading;

        public ActivityListViewModel(ContentPageBase page, IPFX galdalinServices, IEssentialsService essentialsService) : base(page)
        {
            _galdalinServices = galdalinServices;
            _essentialsService = essentialsService;
            Title = "Activity";
            FilteredActivities = new SmartObservableCollection<ActivityListItemViewModel>();
            AllActivities = new SmartObservableCollection<ActivityListItemViewModel>();
        }

        public string SearchText { get; set; }

        public SmartObservableCollection<ActivityListItemViewModel> AllActivities { get; set; }
        public SmartObservableCollection<ActivityListItemViewModel> FilteredActivities
        {
            get => filteredActivities;
            set => SetProperty(ref filteredActivities, value);
        }
        public bool IsViewVisible
        {
            get => isViewVisible;
            set => SetProperty(ref isViewVisible, value);
        }
        public ListViewState ListState
        {
            get => listViewState;
            set => SetProperty(ref listViewState, value);
        }

        public bool FirstActivitySaved { get; set; }

        /// <summary>
        /// The command's string argument is ignored, and filtering always reads SearchText, so
        /// SearchText must be set before the command runs.
        /// </summary>
        public ICommand SearchCommand => new Command<string>(SearchHandler);

        private void SearchHandler(string input)
        {
            FilteredActivities.Reset(Filter(AllActivities, SearchText));
        }

        public Command AppearingCommand => new Command(async () =>
        {
            await OnAppear();
        });

        public async Task OnAppear()
        {
            IsViewVisible = true;
            // A fixed key, so every instance of this view model shares one reload timestamp in
            // TaskLimiter.
            var lastFetchTaskName = $"{nameof(ActivityListViewModel)}DataFetch";
            if (!hasInitiatedFirstFetch
                || (ListState == ListViewState.Error)
                || TaskLimiter.CheckIfNotExecutedWithinTimeframe(lastFetchTaskName,
                   TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ActivityListDataReloadTimeInMinutes)), false))
            {
                // The timestamp is written before the load, so a failed fetch still counts as
                // recent, but the Error state bypasses that check on the next appearance.
                TaskLimiter.SetExecutedToCurrentTime(lastFetchTaskName);
                await LoadActivityListAsync();
            }
        }

        private async Task LoadActivityListAsync()
        {
            // Set before the fetch, so even a throwing request clears the first-fetch condition
            // and retries depend on ListState being Error.
            hasInitiatedFirstFetch = true;
            try
            {
                var response = await Dependencies.GALDALINServices.GetSportsDefinitions();
                if (response.Error != null)
                {
                    // On a service error, both lists get a single blank item and the state becomes
                    // Error, which makes the next OnAppear fetch again. FilteredActivities is
                    // replaced through its setter here rather than reset in place.
                    AllActivities.Reset(new SmartObservableCollection<ActivityListItemViewModel>
                    {
                        new ActivityListItemViewModel(Page, _galdalinServices, _essentialsService)
                    });

                    FilteredActivities = new SmartObservableCollection<ActivityListItemViewModel>
                    {
                        new ActivityListItemViewModel(Page, _galdalinServices, _essentialsService)
                    };

                    ListState = ListViewState.Error;
                    return;
                }
                var newActivities = new SmartObservableCollection<ActivityListItemViewModel>();
                List<Sport> sports = response.Result;
                if (sports.Any())
                {
                    var activity = new ActivityListItemViewModel(Page, _galdalinServices, _essentialsService);
                    foreach (var sport in sports)
                    {
                        // Sports without AddVisible are skipped, so a non-empty response can still
                        // produce an empty list and the Empty state.
                        if (sport.AddVisible)
                        {
                            activity = new ActivityListItemViewModel(Page, _galdalinServices, _essentialsService)
                            {
                                ActivityName = sport.Name,
                                Title = sport.Name,
                                Sport = sport,
                            };
                            newActivities.Add(activity);
                        }
                    }
                }

                // Sorted by ActivityName with the default string ordering, for example "Swim" and
                // "Run" become "Run", "Swim".
                AllActivities.Reset(newActivities.OrderBy(a => a.ActivityName));

                FilteredActivities.Reset(Filter(AllActivities, SearchText));

                // This overrides the state that Filter just set. A reload while a search matches
                // nothing therefore ends in Default, not NoSearchResults, as long as any
                // activities exist.
                if (AllActivities.Any())
                {
                    ListState = ListViewState.Default;
                }
                else
                {
                    ListState = ListViewState.Empty;
                }

                // Raised explicitly so bindings re-read FilteredActivities even though the same
                // collection instance was reset in place.
                OnPropertyChanged(nameof(FilteredActivities));
            }
            catch (Exception error)
            {
                Logger.Current.Debug(error.ToString());
                Analytics.Current.TrackException(error);
                // Only a failure while still Loading installs the blank placeholder. A later
                // failure keeps the list and state already shown.
                if (ListState == ListViewState.Loading)
                {
                    // we couldn't load the list, so add a an empty activity as a work around
                    AllActivities.Reset(new SmartObservableCollection<ActivityListItemViewModel>
                    {
                        new ActivityListItemViewModel(Page, _galdalinServices, _essentialsService)
                    });

                    FilteredActivities.Reset(new SmartObservableCollection<ActivityListItemViewModel>
                    {
                        new ActivityListItemViewModel(Page, _galdalinServices, _essentialsService)
                    });

                    // some other error occured, so set the viewstate to error so that it will try again.
                    ListState = ListViewState.Error;
                }
            }
        }

        public ActivityListItemViewModel SelectedItem
        {
            get => selectedItem;
            set
            {
                SetProperty(ref selectedItem, value);
                if (value != null)
                {
                    // A selection that comes too soon after the previous one, per
                    // MinimumMillisecondsBetweenListViewSelections, is cleared without navigating.
                    if (!IsBlocked(MinimumMillisecondsBetweenListViewSelections))
                    {
                        // ContinueWith runs whether the push succeeds or faults, so the selection
                        // is always cleared afterwards and the same item can be tapped again.
                        Task pushPageTask = PushPageAsync(new ActivityPage(value.Sport, this))
                            .ContinueWith(arg =>
                            {
                                SetProperty(ref selectedItem, null);
                            });

                        TrackBlockingTask(pushPageTask);
                    }
                    else
                    {
                        SetProperty(ref selectedItem, null);
                    }
                }
            }
        }

        /// <summary>
        /// An empty or null query returns the given collection itself. Otherwise it returns a new
        /// collection of items whose ActivityName contains the query, ignoring case under the
        /// current culture, so "run" matches "Trail Run". Null items and null names are skipped.
        /// </summary>
        private IEnumerable<ActivityListItemViewModel> Filter(SmartObservableCollection<ActivityListItemViewModel> allActivites, string queryText)
        {
            var filteredActivities = allActivites;
            if (!string.IsNullOrEmpty(queryText))
            {
                if (allActivites != null)
                {
                    filteredActivities = new SmartObservableCollection<ActivityListItemViewModel>();
                    foreach (var activity in allActivites)
                    {
                        if (activity != null && activity.ActivityName != null && activity.ActivityName.IndexOf(queryText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            filteredActivities.Add(activity);
                        }
                    }
                }
            }

            // The state is Default when anything matches, NoSearchResults when the source has
            // items but none match, and Empty when the source is empty. A null source leaves
            // ListState unchanged.
            if (filteredActivities != null)
            {
                if (filteredActivities.Any())
                {

                    ListState = ListViewState.Default;
                }
                else if (allActivites.Any())
                {
                    ListState = ListViewState.NoSearchResults;
                }
                else
                {
                    ListState = ListViewState.Empty;
                }
            }

            // Never returns null, so callers can pass the result straight to Reset.
            return filteredActivities ?? new SmartObservableCollection<ActivityListItemViewModel>();
        }
    }
}
