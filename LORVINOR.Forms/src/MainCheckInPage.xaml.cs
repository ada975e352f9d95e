/*
 * Shows the user's check-in key tag. A context object picks the key tag view for the user's
 * membership type, and the page places it in View; while a premium upgrade is in progress it also
 * sets a background view. OnAppearing subscribes to user detail changes, starts the view's
 * animation and restarts the expiration timer, and OnDisappearing undoes all three. A user detail
 * change reloads the view model and rebuilds the view, and the upgrade methods fade between
 * BackgroundView and View.
 */
using System;
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainCheckInPage : QRContentBasePage
    {
        private MainCheckInViewModel _viewModel;
        private KeyTagBaseView _currentView;
        private readonly KeytagServiceBaseContext _keytagServiceBaseContext;
        private readonly IKeytagScreenExpirationService _keytagScreenExpirationService;
        private readonly IUserManager _userManager;

        public MainCheckInPage(bool upgradeAnimation = false)
        {
            InitializeComponent();
            _viewModel = new MainCheckInViewModel(this, Dependencies.UserManager,
                Dependencies.Get<ILocalizationService>(), Dependencies.Get<IAmenitiesService>(),
                Dependencies.Get<IDialogService>(), Dependencies.Get<IMembershipUpgradeHandler>(), Dependencies.FeatureAvailability, upgradeAnimation:upgradeAnimation);
            BindingContext = _viewModel;
            _keytagScreenExpirationService = Dependencies.Get<IKeytagScreenExpirationService>();
            _userManager = Dependencies.UserManager;
            _viewModel.KeyTag = _userManager?.UserKeyTag;
            NavigationBarBGColor = Color.Transparent; 
            
            // This context must exist before RefreshUI runs, because SetCurrentView asks it for
            // the view.
            _keytagServiceBaseContext = new KeytagServiceBaseContext(_userManager);
            RefreshUI(_viewModel);

            ScreenNameForTrackingOverride = "CheckInPage";
        }

        private void SetCurrentView(MainCheckInViewModel viewModel, bool isChangeable = false)
        {
            // Uses the membership type from Dependencies.UserManager, not the _userManager field.
            _currentView = _keytagServiceBaseContext.GetCurrentView(Dependencies.UserManager.UserMembershipType,
                viewModel, this, isChangeable);
        }

        public override Image QRImage => null;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Pairs with the removal in OnDisappearing, so the page keeps one handler and is not
            // rebuilt while hidden.
            _userManager.UserDetailsChanged += UserManager_UserDetailsChanged;

            _currentView?.StartAnimation();
            _keytagScreenExpirationService.RestartTimer();

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _userManager.UserDetailsChanged -= UserManager_UserDetailsChanged; 
            _currentView?.StopAnimation();
            _keytagScreenExpirationService.DisposeTimer();
        }

        private void RefreshUI(MainCheckInViewModel checkInViewModel, bool isChangeable = false)
        {
            SetCurrentView(checkInViewModel, isChangeable);

            if (checkInViewModel.ShowKeyTagData)
            {
                checkInViewModel.KeyTag = _userManager?.UserKeyTag; 
                View.Content = _currentView;
                // The background view is set only for the InProgressPremium and
                // InProgressPremiumPlus upgrade statuses.
                if (_userManager != null &&
                    (_userManager?.UserUpgradeStatus == Core.UserManager.PendingUpgradeStatus.InProgressPremium ||
                     _userManager?.UserUpgradeStatus == Core.UserManager.PendingUpgradeStatus.InProgressPremiumPlus
                    )
                   )
                {
                    _keytagServiceBaseContext.SetBackgroundView(_userManager.UserMembershipType, this, BackgroundView,
                        View);
                }
            }
            else
            {
                View.Content = _currentView;
            }
        }

        private void AnimateUpgrade()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Hides Content, fades View in over 1.5 seconds, then clears the background and
                // starts the new view's animation. The final fade of Content is not awaited.
                Content.Opacity = 0;
                await View.FadeTo(1, 1500, Easing.CubicIn);
                BackgroundView.Content = null;
                _currentView?.StartAnimation();
                Content.FadeTo(1, 1500, Easing.CubicIn);
            });
        }

        public void FadeToUpgrade(MainCheckInViewModel checkInViewModel)
        {
            // Rebuilds the view only when nothing is in the background. Otherwise it fades in View
            // as it stands.
            if (BackgroundView?.Content == null)
            {
                RefreshUI(checkInViewModel);
            }

            AnimateUpgrade();
        }

        public void ViewHomeKeytag(MainCheckInViewModel checkInViewModel)
        {
            // Asks for a changeable view. It goes into BackgroundView while View is made
            // invisible, so a later FadeToUpgrade can fade View back in.
            SetCurrentView(checkInViewModel, true);
            _currentView?.StartAnimation();
            BackgroundView.Content = _currentView;
            Content.Opacity = 0;
            Content.FadeTo(1, 1500, Easing.CubicIn);
            View.Opacity = 0;
        }

        private void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
        {
            // The refresh is posted to the main thread because it replaces page content.
            MainThread.BeginInvokeOnMainThread(RefreshUiAndData);
        }

        private void RefreshUiAndData()
        {
            if (BindingContext is MainCheckInViewModel checkInViewModel)
            {
                checkInViewModel.ReloadData();
                RefreshUI(checkInViewModel);
            }

            // A view model on the background view is reloaded as well, so both key tags show the
            // new user details.
            if (BackgroundView?.Content?.BindingContext is MainCheckInViewModel background)
            {
                background.ReloadData();
            }
        }
    }
}
