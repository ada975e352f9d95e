/*
 * Keeps a bindable IsMember flag in step with the ShowPerksBanner feature availability, and pushes
 * a LoginSelectionPage when the join command runs. The flag is read at construction and on each
 * appear, and is read again after each successful remote config fetch while subscribed. Appearing
 * subscribes to the fetch event and disappearing unsubscribes, so both commands need to be bound
 * together.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Models;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class PFPerksViewModel : ViewModelBase
    {
        private readonly IFeatureAvailability _featureAvailability;

        public ICommand ClickOnJoinCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(HandleClick));
        }

        public ICommand AppearingCommand => new Command(() => { OnAppear(); });
        public Command DisappearingCommand => new Command(() => { OnDisappear(); });

        private bool _isMember;
        public bool IsMember
        {
            get => _isMember;
            set
            {
                if (_isMember == value) return;
                SetProperty(ref _isMember, value);
            }
        }

        public PFPerksViewModel(ContentPageBase page, IFeatureAvailability featureAvailability)
            : base(page)
        {
            _featureAvailability = featureAvailability;
            IsMember = _featureAvailability.ShowPerksBanner.IsAvailable;
        }

        private async Task HandleClick()
        {
            await PushPageAsync(new LoginSelectionPage());
        }

        private void OnAppear()
        {
            AppConfiguration.RemoteConfigFetchCompleted += OnRemoteConfigFetchCompleted;
            // Re-reading here picks up any fetch that completed while the page was hidden and
            // unsubscribed.
            IsMember = _featureAvailability.ShowPerksBanner.IsAvailable;
        }

        private void OnDisappear()
        {
            AppConfiguration.RemoteConfigFetchCompleted -= OnRemoteConfigFetchCompleted;
        }

        private void OnRemoteConfigFetchCompleted(object sender, EventArgs e)
        {
            // Other argument types or unsuccessful fetches leave the previous IsMember value in
            // place.
            if (e is RemoteConfigReceivedEventEventArgs eventArgs && eventArgs.State == FetchState.SUCCESSFUL)
            {
                IsMember = _featureAvailability.ShowPerksBanner.IsAvailable;
            }
        }
    }
}
