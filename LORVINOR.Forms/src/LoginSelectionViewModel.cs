/*
 * Drives the login selection screen: it decides which entry buttons are visible, pushes the page
 * for the chosen flow, and either skips to home or logs out. The skip/logout label and its action
 * both depend on NonMemberExperienceAvailable, which is read once per instance, so they always
 * match. Visibility of the digital membership button is re-read from feature availability when the
 * page appears and after each new remote config fetch. Link-membership deep links are handled here
 * only when this page is alone on the navigation stacks.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Models;

namespace LORVINOR.Forms
{
    public class LoginSelectionViewModel : ViewModelBase
    {
        private readonly IPFX _galdalinService;
        private readonly IUserManager _userManager;
        private readonly IFeatureAvailability _featureAvailability;

        public LoginSelectionViewModel(
            ContentPageBase page,
            IPFX galdalinService,
            IUserManager userManager,
            IFeatureAvailability featureAvailability
            ) : base(page)
        {
            _galdalinService = galdalinService;
            _userManager = userManager;
            _featureAvailability = featureAvailability;

            // NonMemberExperienceAvailable is an auto-property initializer, so it is already set
            // when this runs; SkipOrLogoutHandler branches on the same flag.
            SkipOrLogoutText = NonMemberExperienceAvailable ? Resources.Strings.SkipForNow : "Log out";

            MinimumMillisecondsRequiredBetweenBlockingOperations = 600;
        }

        /// <summary>
        /// Captured once at construction and never re-read, unlike the button visibility properties
        /// below.
        /// </summary>
        public bool NonMemberExperienceAvailable { get; } = Core.Dependencies.FeatureAvailability.NonMemberExperience.IsAvailable;

        /// <summary>
        /// Evaluated on every read; bindings only see a new value when PropertyChanged is raised
        /// from OnAppear or OnRemoteConfigFetchCompleted.
        /// </summary>
        public bool IsDigitalMembershipButtonVisible => _featureAvailability.ShowDigitalMembershipButtonOnLogin.IsAvailable;

        /// <summary>
        /// Hidden for classic or BC members; the link-membership button reuses this rule.
        /// </summary>
        public bool IsChooseAClubButtonVisible => !_userManager.IsClassicMember && !_userManager.IsBCMember;

        public bool IsLinkMembershipButtonVisible => IsChooseAClubButtonVisible;

        /// <summary>
        /// Unlike the commands below, these two are built anew on each get instead of going through
        /// LazyCommandInitializer.
        /// </summary>
        public System.Windows.Input.ICommand AppearingCommand => new Xamarin.Forms.Command(OnAppear);

        public Xamarin.Forms.Command DisappearingCommand => new Xamarin.Forms.Command(OnDisappear);

        public System.Windows.Input.ICommand ChooseAClubCommand => LazyCommandInitializer(() =>
            new ExtendedCommand(ChooseAClubHandler, this, "LoginSelectionViewModel.ChooseAClub"), nameof(ChooseAClubCommand));

        public System.Windows.Input.ICommand GetDigitalMembershipCommand => LazyCommandInitializer(() =>
            new ExtendedCommand(GetDigitalMembershipHandler, this), nameof(GetDigitalMembershipCommand));

        public System.Windows.Input.ICommand LinkMembershipCommand => LazyCommandInitializer(() =>
            new ExtendedCommand(LinkMembershipHandler, this, "LoginSelectionViewModel.LinkMembership"), nameof(LinkMembershipCommand));

        public System.Windows.Input.ICommand SkipOrLogoutCommand => LazyCommandInitializer(() =>
            new ExtendedCommand(SkipOrLogoutHandler, this, "LoginSelectionViewModel.SkipOrLogout"), nameof(SkipOrLogoutCommand));

        public string SkipOrLogoutText { get; set; }

        private async Task ChooseAClubHandler()
        {
            await TryPushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow, false));
        }

        private async Task GetDigitalMembershipHandler()
        {
            await PushPageAsync(new DigitalMembership.DigitalMembershipPage());
        }

        private async Task LinkMembershipHandler()
        {
            await TryPushPageAsync(new LinkMembershipPage());
        }

        private async Task SkipOrLogoutHandler()
        {
            if (NonMemberExperienceAvailable)
            {
                await Core.Dependencies.StateMachine.Run(new HomeState(Core.Dependencies.GALDALINServices.UserFitnessProfileIsSetUp));
            }
            else
            {
                Core.Dependencies.StateMachine.SetLogout();
            }
        }

        public override Task<bool> HandleLink(LinkIntent data)
        {
            // Handled only when no modal is open and the navigation stack holds no page other than
            // this one; otherwise the base class decides.
            if (data.IntentType == LinkIntent.IntentTypes.LinkMembershipDeeplink &&
                !Page.Navigation.ModalStack.Any() && 
                !Page.Navigation.NavigationStack.Any(p => p != Page))
            {
                // The push is queued on the main thread and not awaited, so LinkHandled is
                // returned before navigation finishes.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await PushPageAsync(new LinkMembershipPage(), false));
                return LinkHandled;
            }
                
            return base.HandleLink(data);
        }

        private void OnRemoteConfigFetchCompleted(object sender, EventArgs e)
        {
            // Only a fetch reporting FetchState.New triggers a refresh.
            if (e is RemoteConfigReceivedEventEventArgs args && args.State == FetchState.New)
            {
                OnPropertyChanged(nameof(IsDigitalMembershipButtonVisible));
            }
        }

        private void OnAppear()
        {
            // Added on every appearance and removed in OnDisappear; without that pairing, repeated
            // appearances would attach duplicate handlers.
            AppConfiguration.RemoteConfigFetchCompleted += OnRemoteConfigFetchCompleted;

            // Refreshes right away because the config may have changed while the page was hidden.
            OnPropertyChanged(nameof(IsDigitalMembershipButtonVisible));
        }

        private void OnDisappear()
        {
            AppConfiguration.RemoteConfigFetchCompleted -= OnRemoteConfigFetchCompleted;
        }
    }
}
