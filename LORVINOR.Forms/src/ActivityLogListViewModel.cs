/*
 * View model for an activity log screen with a Gym tab and an Other tab. When the page appears, it
 * loads sports definitions from the service. It keeps those marked AddVisible as item view models
 * in _allActivities and hands each tab its own name-sorted subset by workout place. Typing search
 * text filters the whole shared list into the current tab only, and clearing the text rebuilds
 * every tab from the full list and scrolls them to the top. Each item gets ShowToast as its save
 * callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using LORVINOR.DTO;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ActivityLogListViewModel : ViewModelBase
    {
        #region Private properties
        private readonly IPFX _galdalinService;
        private readonly IEssentialsService _essentialsService;
        private readonly double _weightInKilosForCalories;
        /// <summary>
        /// Stays null until a load returns a non-null Result; GetActivities treats null as an empty
        /// list, and the search handler skips filtering while it is null.
        /// </summary>
        private SmartObservableCollection<ActivityListItemViewModel> _allActivities;
        private Dictionary<WorkoutPlaceTab, ActivityLogListItemViewModel> tabItems;
        /// <summary>
        /// The order of this list sets the order in which tab view models are created and the
        /// positions CurrentTabIndex reports. SelectTabCommand instead casts its int straight to
        /// the enum.
        /// </summary>
        private List<WorkoutPlaceTab> _workoutPlaceTabs = new List<WorkoutPlaceTab>
        {
            WorkoutPlaceTab.Gym, WorkoutPlaceTab.Other
        };
        private WorkoutPlaceTab _currentTab;
        private int _activityDuration;
        private string _activityName;
        private string _searchText = string.Empty;

        #endregion

        public IEnumerable<ActivityLogListItemViewModel> CarouselItems => TabItems.Values;
        public ActivityLogListItemViewModel CurrentItem => TabItems[CurrentTab];

        public ActivityLogListViewModel(ContentPageBase page, IPFX galdalinService, IUserManager userManager,
            IEssentialsService essentialsService)
            : base(page)
        {
            _galdalinService = galdalinService;
            _essentialsService = essentialsService;
            _weightInKilosForCalories = userManager.WeightInKilosForCalories();
            // Every tab in _workoutPlaceTabs gets an entry here, because CurrentItem and the
            // filter index TabItems by CurrentTab without a lookup check.
            TabItems = new Dictionary<WorkoutPlaceTab, ActivityLogListItemViewModel>();
            foreach (var workoutPlaceTab in _workoutPlaceTabs)
            {
                TabItems.Add(workoutPlaceTab, new ActivityLogListItemViewModel(Page));
            }

            // The view model listens to its own notifications, so the SearchText change raised by
            // SetProperty is what triggers filtering.
            PropertyChanged += PropertyChangedHandler;
        }

        #region Commands

        /// <summary>
        /// These properties build a new Command on each read.
        /// </summary>
        public Command AppearingCommand =>
            new Command(async () => { await LoadData(); });

        public Command ClearCommand =>
            new Command(() => { SearchText = string.Empty; });

        public Command ActivityHistoryCommand => new Command(ActivityHistoryCommandHandler);

        public Command<int> SelectTabCommand =>
            new Command<int>(tab => { CurrentTab = (WorkoutPlaceTab)tab; });

        private async void ActivityHistoryCommandHandler()
        {
            await PushPageAsync(new WorkoutHistoryPage());
        }

        #endregion

        #region Methods

        public Dictionary<WorkoutPlaceTab, ActivityLogListItemViewModel> TabItems
        {
            get => tabItems;
            set
            {
                if (Equals(tabItems, value))
                    return;
                tabItems = value;
                OnPropertyChanged(nameof(CarouselItems));
                OnPropertyChanged(nameof(CurrentItem));
                OnPropertyChanged(nameof(TabItems));
            }
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                if (String.Equals(_searchText, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _searchText, value);
                // The clear button's visibility depends on SearchText, so it is re-announced with
                // every change to it.
                OnPropertyChanged(nameof(IsClearVisible));
            }
        }

        public WorkoutPlaceTab CurrentTab
        {
            get => _currentTab;
            set
            {
                if (_currentTab == value)
                    return;

                SetProperty(ref _currentTab, value);
                OnPropertyChanged(nameof(CurrentItem));
                OnPropertyChanged(nameof(CurrentTabIndex));
            }
        }

        /// <summary>
        /// Returns -1 if CurrentTab is not one of the listed tabs.
        /// </summary>
        public int CurrentTabIndex => _workoutPlaceTabs.IndexOf(CurrentTab);

        public int ActivityDuration
        {
            get => _activityDuration;
            set
            {
                if (_activityDuration == value)
                    return;
                SetProperty(ref _activityDuration, value);
            }
        }

        public string ActivityName
        {
            get => _activityName;
            set
            {
                if (String.Equals(_activityName, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _activityName, value);
            }
        }

        public bool IsClearVisible => !string.IsNullOrWhiteSpace(SearchText);

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(SearchText):
                    // Before the first successful load there is nothing to filter, so edits to the
                    // search text only update the property.
                    if (_allActivities != null)
                    {
                        FilterActivities();
                        OnPropertyChanged(nameof(IsClearVisible));
                    }

                    break;
            }
        }

        private async Task LoadData()
        {
            // With a filter active, appearing again keeps the filtered lists instead of
            // overwriting them with a fresh unfiltered load.
            var isSearchTextEmpty = string.IsNullOrEmpty(SearchText);
            if (!isSearchTextEmpty)
                return;

            var state = await LoadActivityListAsync();
            // An Error state still goes through UpdateTabsData, so tabs show whatever
            // _allActivities already holds (or nothing) with the Error state.
            UpdateTabsData(state);
        }

        public async Task<ListViewState> LoadActivityListAsync()
        {
            // If Result is null and Error is null, the state stays Default and _allActivities
            // keeps its previous contents.
            var state = ListViewState.Default;
            try
            {
                var sportsDefinitions = await _galdalinService.GetSportsDefinitions();
                //Error handling
                if (sportsDefinitions.Error != null)
                {
                    state = ListViewState.Error;
                    return state;
                }

                if (sportsDefinitions.Result != null)
                {
                    // A fresh collection per load, so reloading replaces items rather than
                    // appending duplicates.
                    _allActivities = new SmartObservableCollection<ActivityListItemViewModel>();
                    var items = sportsDefinitions.Result
                        .Where(x => x.AddVisible)
                        .Select(x =>
                            new ActivityListItemViewModel(
                                Page, _galdalinService, _essentialsService)
                            {
                                Sport = x,
                                ActivityName = x.Name,
                                Title = x.Name,
                                Places = x.Places,
                                WeightInKilosForCalories = _weightInKilosForCalories,
                                ActivitySaveCallback = ShowToast
                            });

                    _allActivities.AddRange(items);
                    state = ListViewState.Default;
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from the service call itself, ends in the Error
                // state and is logged and tracked.
                state = ListViewState.Error;
                Logger.Current.Debug(e.ToString());
                Analytics.Current.TrackException(e);
            }

            return state;
        }

        public void ShowToast(int duration, string name)
        {
            // The name and duration are set before the page shows its toast, so the toast can read
            // the new values. Nothing is shown if the page is another type.
            ActivityName = name;
            ActivityDuration = duration;
            if (Page is ActivityLogListPage activityLogListPage)
                activityLogListPage.ShowToast();
        }

        private void FilterActivities()
        {
            // Clearing the search resets all tabs, not just the current one, because filtering
            // only ever changed the current tab.
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                UpdateTabsData(ListViewState.Default);
                ScrollTabsToTheTop();
                return;
            }

            // Case-insensitive substring match in the current culture across all activities,
            // regardless of tab. For example, "run" matches both "Running" and "Trail Run", sorted
            // by name.
            var filteredActivities = _allActivities?.Where(x =>
                    x.ActivityName.IndexOf(SearchText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                .OrderBy(a => a.ActivityName);

            TabItems[CurrentTab].Activities.Reset(filteredActivities);
            // An empty match leaves the tab with the NoSearchResults state rather than NoData.
            TabItems[CurrentTab].ListState = filteredActivities.Any() ? ListViewState.Default : ListViewState.NoSearchResults;
        }

        private void ScrollTabsToTheTop()
        {
            foreach (var item in CarouselItems)
                item.ScrollToTop();
        }

        private void UpdateTabsData(ListViewState state)
        {
            // Each tab is filled from the same shared _allActivities with the state passed in.
            foreach(var tab in _workoutPlaceTabs)
            {
                IEnumerable<ActivityListItemViewModel> activities = null;
                switch (tab)
                {
                    case WorkoutPlaceTab.Gym:
                        activities = GetActivities(WorkoutPlace.Gym);
                        break;
                    case WorkoutPlaceTab.Other:
                        activities = GetActivities(WorkoutPlace.Other);
                        break;
                }

                UpdateTabItemData(TabItems[tab], activities, state);
            }
        }

        private void UpdateTabItemData(ActivityLogListItemViewModel tabItem, IEnumerable<ActivityListItemViewModel> activities, ListViewState state)
        {
            // A Default state becomes NoData when the tab's subset is empty; for example, a load
            // with no Gym activities gives the Gym tab NoData. Any other state, such as Error,
            // passes through even if activities exist.
            var listState = state == ListViewState.Default
                ? activities.Any() ? ListViewState.Default : ListViewState.NoData
                : state;
            tabItem.Activities.Reset(activities);
            tabItem.ListState = listState;
        }

        public IEnumerable<ActivityListItemViewModel> GetActivities(WorkoutPlace workoutPlace)
        {
            // An activity whose Places contain both Gym and Other appears in both tabs. One with
            // null Places appears in neither.
            var activities = _allActivities?.Where(x => x.Places?.Contains(workoutPlace) ?? false)
                .OrderBy(a => a.ActivityName)
                .ToList();

            return activities ?? new List<ActivityListItemViewModel>();
        }
        #endregion
    }
}
