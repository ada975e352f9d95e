/*
 * A page view model that lists the users the current user has referred. On appear it checks
 * internet access, fetches a loyalty dashboard, rebuilds the list from the dashboard's referred
 * users, and maps a remote XAML slot to the dashboard's promotion call-to-action key. ListState
 * drives the list's visual state: Error when offline, Loading only while a first load runs with an
 * empty list, then Default or NoItem once the fetch ends. Failures are shown as an alert dialog.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using Xamarin.Essentials;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Forms
{
    public class MyReferralsViewModel : ViewModelBase
    {
        private readonly IPFX _galdalinServices;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly IDialogService _dialogService;
        private readonly IResourceService _resourceService;
        private readonly IBffRemoteXamlService _bffRemoteXamlService;
        public Utilities.SmartObservableCollection<ReferralItemViewModel> ReferralsSource { get; } = new Utilities.SmartObservableCollection<ReferralItemViewModel>();

        public MyReferralsViewModel(ContentPageBase pageBase, IPFX galdaLinServices,
            IFeatureAvailability featureAvailability, IDialogService dialogService,
            IResourceService resourceService, IBffRemoteXamlService bffRemoteXamlService) :
            base(pageBase)
        {
            _galdalinServices = galdaLinServices;
            _featureAvailability = featureAvailability;
            _dialogService = dialogService;
            _resourceService = resourceService;
            _bffRemoteXamlService = bffRemoteXamlService;
        }

        public bool HasActivePromotion => _featureAvailability.HasActivePromotion.IsAvailable;

        ListViewState _listState;
        public ListViewState ListState
        {
            get => _listState;
            set
            {
                if (_listState == value)
                    return;

                _ = SetProperty(ref _listState, value);
            }
        }

        private string _remoteXamlKey;
        public string RemoteXamlKey
        {
            get => _remoteXamlKey;
            set
            {
                if (string.Equals(_remoteXamlKey, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _remoteXamlKey, value);
            }
        }

        /// <summary>
        /// Each read of this property builds a new Command, so the page gets a fresh instance every
        /// time it binds.
        /// </summary>
        public ICommand AppearingCommand =>  new Command(async () => await OnAppear());
        public ICommand DisappearingCommand => new Command(async () => await OnDisappear());


        private async Task OnAppear()
        {

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                ListState = ListViewState.Error;
                return;
            }

            try
            {
                // Loading is shown only when nothing is listed yet, so a refresh keeps existing
                // items visible.
                ListState = ReferralsSource.Any() ? ListViewState.Default : ListViewState.Loading;

                await LoadItemsAsync();
            }
            catch (Exception e)
            {
                await HandleError();
            }
            finally
            {
                // Runs after both success and failure, so an empty list always ends as NoItem,
                // overriding the Default set in LoadItemsAsync.
                ListState = ReferralsSource.Any() ? ListViewState.Default : ListViewState.NoItem;
            }
        }

        async Task LoadItemsAsync()
        {
            var dashboardResult = await _galdalinServices.GetLoyaltyDashboard();

            // A null dashboardResult also passes this check, because null is not NoNetwork, and
            // then yields a null key and null items.
            if (dashboardResult?.ResultSource != GALDALINServicesResponse.Source.NoNetwork)
            {
                UpdateRemoteViewXamlKey(dashboardResult?.Result?.PromotionCtaKey);

                var promotions = dashboardResult?.Result?.ReferredUsers?.Select(u => new ReferralItemViewModel(_resourceService, u));
                ReferralsSource.Reset(promotions);

                ListState = ListViewState.Default;
                // HasActivePromotion is computed, so listeners are told to read it again after
                // each load.
                OnPropertyChanged(nameof(HasActivePromotion));
            }
            else
            {
                await HandleError();
            }
        }

        private void UpdateRemoteViewXamlKey(string key)
        {
            // The mapping ignores the configuration it receives and returns the key captured from
            // this dashboard.
            _bffRemoteXamlService.SetXamlMapping(RemoteXamlContent.ReferDashboardCTA, (ClientCtaConfiguration result) => key);
            // The key name is fixed, and the setter skips equal values, so only the first load
            // raises a change notification.
            RemoteXamlKey = "ReferDashboardCTAXaml";
        }

        private async Task HandleError()
        {
            await _dialogService.ShowAlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle);
        }

        private async Task OnDisappear()
        {
        }
    }
}
