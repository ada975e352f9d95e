/*
 * Loads the live workout schedule when the page appears, copies the member's premium access onto
 * each item, groups the items by calendar day and publishes the groups on the main thread.
 * ListState moves from Loading to Error, Empty or Default. Each load cancels the previous
 * cancellation source and creates its own, and a cancelled load stops before touching the list.
 * Opening a workout either starts the digital upgrade, plays a Vimeo link full screen, or opens
 * the YouTube player with an id taken from the link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.Upgrade;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms.LiveWorkouts
{
    /// <summary>
    /// The live workout schedule, one group a day. A premium stream the member cannot watch leads
    /// to the upgrade flow instead of the video.
    /// </summary>
    public class LiveWorkoutsViewModel : ViewModelBase
    {
        readonly ILocalize _localize;
        readonly IPFX _galdalinServices;
        readonly IFeatureAvailability _featureAvailability;
        readonly IResourceService _resourceService;
        readonly IMembershipUpgradeHandler _membershipUpgradeHandler;
        CancellationTokenSource _loadCancellation;
        ListViewState _listState;

        public LiveWorkoutsViewModel(ContentPageBase page, ILocalize localize, IPFX galdalinServices, IFeatureAvailability featureAvailability,
            IResourceService resourceService, IMembershipUpgradeHandler membershipUpgradeHandler) : base(page)
        {
            _localize = localize;
            _galdalinServices = galdalinServices;
            _featureAvailability = featureAvailability;
            _resourceService = resourceService;
            _membershipUpgradeHandler = membershipUpgradeHandler;
        }

        public SmartObservableCollection<GroupedLiveWorkoutsViewModel> Items { get; } = new SmartObservableCollection<GroupedLiveWorkoutsViewModel>();

        public ListViewState ListState
        {
            get => _listState;
            set => SetProperty(ref _listState, value);
        }

        public ICommand AppearingCommand => LazyCommandInitializer(() => new Command(async () => await LoadScheduleAsync()));

        /// <summary>
        /// A schedule still loading when the page goes away is not shown.
        /// </summary>
        public ICommand DisappearingCommand => LazyCommandInitializer(() => new Command(() => _loadCancellation?.Cancel()));

        public ICommand OpenWorkoutVideoCommand => LazyCommandInitializer(() => new Command<LiveWorkoutScheduleItem>(async item => await OpenWorkoutVideoAsync(item)));

        async Task LoadScheduleAsync()
        {
            _loadCancellation?.Cancel();
            // The local copy ties this load to its own source even after a newer load replaces the
            // field.
            var cancellation = _loadCancellation = new CancellationTokenSource();
            ListState = ListViewState.Loading;

            var response = await ProcessRequest(x => x.GetLiveWorkoutsScheduleAsync());
            // The token is not passed to the request, so cancellation only discards the result
            // once it arrives; ListState is then left at Loading.
            if (cancellation.IsCancellationRequested)
            {
                return;
            }

            if (response.Error != null || response.Result == null)
            {
                ListState = ListViewState.Error;
                return;
            }

            // Access is read once per load, so every item reflects the feature's state at load
            // time.
            var hasPremiumAccess = _featureAvailability.ShowPremiumLibraryPage.IsAvailable;
            foreach (var item in response.Result)
            {
                item.HasAccessForPremiumContent = hasPremiumAccess;
            }

            // Example: items at Mon 18:00, Mon 09:00 and Sun 10:00 give a Sunday group and then a
            // Monday group whose items run 09:00, then 18:00.
            var groups = response.Result
                .GroupBy(item => item.Date.Date)
                .OrderBy(day => day.Key)
                .Select(day => new GroupedLiveWorkoutsViewModel(day.Key, day.OrderBy(item => item.Date).ToList(), _localize))
                .ToList();

            // Items and ListState change together on the main thread. An empty result shows the
            // Empty state rather than a blank list.
            Device.BeginInvokeOnMainThread(() =>
            {
                Items.Reset(groups);
                ListState = groups.Any() ? ListViewState.Default : ListViewState.Empty;
            });
        }

        async Task OpenWorkoutVideoAsync(LiveWorkoutScheduleItem item)
        {
            if (item == null || string.IsNullOrEmpty(item.Url))
            {
                return;
            }

            // A member without watching rights goes to the upgrade flow and nothing is played.
            if (!item.IsAvailableWatching)
            {
                await _membershipUpgradeHandler.HandleDigitalUpgradeAsync(Page.Navigation);
                return;
            }

            // Only VIMEO sources use the full-screen video page; every other source type is handed
            // to the YouTube player.
            if (item.SourceType == LiveStreamSourceType.VIMEO)
            {
                await PushPageModalAsync(new FullscreenVideoPage(VideoSource.FromUri(item.Url), Orientation.AllButUpsideDown, "LiveWorkout"));
                return;
            }

            await PushPageModalAsync(new YouTubeStreamingPlayerPage(YouTubeVideoId(item.Url), item.Description, item.ContentTypesString));
        }

        /// <summary>
        /// A YouTube link gives its "v" parameter or, failing that, its last path segment; any other
        /// text is taken as the video id itself.
        /// </summary>
        static string YouTubeVideoId(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return url;
            }

            return HttpUtility.ParseQueryString(uri.Query)["v"] ?? uri.Segments.LastOrDefault()?.Trim('/');
        }
    }
}
