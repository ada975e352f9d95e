/*
 * Backs a workouts main page: two tile visibility flags come from feature availability, and two
 * commands drive the page. On appearing, pull-to-refresh is enabled only in preview mode.
 * Refreshing raises IsRefreshing, loads workouts and then exercise videos through the IPFX
 * service, and lowers the flag again.
 */
using LORVINOR.Core;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms.Workouts.Main
{
    public class NewWorkoutsMainViewModel : ViewModelBase
    {
        private readonly IFeatureAvailability _featureAvailability;
        private readonly IPFX _galdalinService;
        private bool _isRefreshViewEnabled;
        private bool _isRefreshing;

        public NewWorkoutsMainViewModel(ContentPageBase pageBase, IFeatureAvailability featureAvailability, IPFX galdalinService) : base(pageBase)
        {
            _featureAvailability = featureAvailability;
            _galdalinService = galdalinService;
        }

        /// <summary>
        /// Evaluated on each get, so it reflects the flag's current state, not one captured at
        /// construction.
        /// </summary>
        public bool IsPremiumContentTileVisible => _featureAvailability.ShowPremiumLibraryPage.IsAvailable;
        public bool IsLiveStreamTileVisible => _featureAvailability.ShowLiveStreamingPageWithWorkouts.IsAvailable;

        public bool IsRefreshViewEnabled
        {
            get => _isRefreshViewEnabled;
            set
            {
                // Equal values return early, so SetProperty runs only on a real change.
                if (_isRefreshViewEnabled == value) return;
                SetProperty(ref _isRefreshViewEnabled, value);
            }
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value) return;
                SetProperty(ref _isRefreshing, value);
            }
        }

        public ICommand RefreshWorkoutsCommand => LazyCommandInitializer((() => new Command(async () => await RefreshWorkouts())));
        public ICommand AppearingCommand => LazyCommandInitializer((() => new Command(OnAppear)));

        #region Events

        private void OnAppear()
        {
            // Read again on each appearance, so a change to the static setting takes effect the
            // next time the page shows.
            IsRefreshViewEnabled = TransparentNavigationPage.PreviewModeEnabled;
        }

        #endregion

        #region Data loading

        private async Task RefreshWorkouts()
        {
            IsRefreshing = true;

            await _galdalinService.GetWorkouts(true);
            // Starts only after the workouts call finishes, so the two loads never overlap.
            await _galdalinService.GetExerciseVideos(true);

            IsRefreshing = false;
        }

        #endregion
    }
}
