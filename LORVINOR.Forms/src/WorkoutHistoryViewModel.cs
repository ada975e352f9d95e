/*
 * Loads the member's activity history in one request, sorts it newest first and splits it into one
 * group per calendar day. The groups and a list state are then published on the main thread.
 * Commands toggle a day's expansion or open an activity, and a data-changed event from the
 * services runs the load again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The member's logged activities, newest day first, one expandable group a day.
    /// </summary>
    public class WorkoutHistoryViewModel : ViewModelBase
    {
        readonly IPFX _galdalinServices;
        readonly IFeatureAvailability _featureAvailability;
        ListViewState _listState;

        public WorkoutHistoryViewModel(ContentPageBase page, IPFX galdalinServices, IFeatureAvailability featureAvailability) : base(page)
        {
            _galdalinServices = galdalinServices;
            _featureAvailability = featureAvailability;
            // an activity created, edited or deleted (from this list's activity page) shows on return
            _galdalinServices.ActivityDataChanged += (sender, e) => InitializeAsync().DoNotAwait();
        }

        /// <summary>
        /// Only one page of this size is requested, so activities beyond the first 200 do not
        /// appear.
        /// </summary>
        public int PageSize { get; set; } = 200;

        public SmartObservableCollection<WorkoutHistoryItemGroupViewModel> ExpandedActivities { get; } = new SmartObservableCollection<WorkoutHistoryItemGroupViewModel>();

        public ListViewState ListState
        {
            get => _listState;
            set => SetProperty(ref _listState, value);
        }

        public Thickness HistoryItemMargin => new Thickness(10, 0, 10, 5);

        /// <summary>
        /// Toggles the group in place; a null parameter is ignored.
        /// </summary>
        public ICommand ExpandGroupCommand => LazyCommandInitializer(() => new Command<WorkoutHistoryItemGroupViewModel>(group =>
        {
            if (group != null)
            {
                group.Expanded = !group.Expanded;
            }
        }));

        public ICommand LoadActivityCommand => LazyCommandInitializer(() => new Command<WorkoutHistoryItemViewModel>(async item =>
        {
            // Items without an activity do nothing rather than open a page.
            if (item?.Activity != null)
            {
                await PushPageAsync(new ActivityPage(item.Activity));
            }
        }));

        /// <summary>
        /// Loads the first page of the history and groups it by day; the newest day starts expanded.
        /// </summary>
        public async Task InitializeAsync()
        {
            // Set before the request so the list shows loading. On failure the state becomes Error
            // and the groups already shown stay, because ExpandedActivities is reset only on
            // success.
            ListState = ListViewState.Loading;
            var response = await ProcessRequest(x => x.GetActivityHistory(1, PageSize));

            if (response.Error != null || response.Result == null)
            {
                ListState = ListViewState.Error;
                return;
            }

            // Sorting by full timestamp before grouping by calendar day keeps both orders, because
            // GroupBy keeps first-seen order. For example, activities at 18:00 and 07:00 on one
            // day and at 20:00 the day before give group 0 (18:00, 07:00), expanded, then group 1
            // (20:00).
            var groups = response.Result
                .OrderByDescending(activity => activity.Date)
                .GroupBy(activity => activity.Date.Date)
                .Select((day, index) =>
                {
                    var group = new WorkoutHistoryItemGroupViewModel(Page)
                    {
                        DisplayName = day.Key.ToString("D"),
                        SortOrder = index
                    };
                    group.Elements.AddRange(day.Select(activity => new WorkoutHistoryItemViewModel(Page, activity)));
                    group.Expanded = index == 0;
                    return group;
                })
                .ToList();

            // The collection and the final state change on the UI thread, where the bound list
            // reads them.
            Device.BeginInvokeOnMainThread(() =>
            {
                ExpandedActivities.Reset(groups);
                // A successful but empty answer gives Empty, not Error.
                ListState = groups.Any() ? ListViewState.Default : ListViewState.Empty;
            });
        }
    }
}
