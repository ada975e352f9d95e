/*
 * Shows the member check-in screen and picks its content from the user's key-tag state: one of
 * three prebuilt views goes into View. When an upgrade is Approved or Pending, a second
 * CheckInViewModel with isTransitionViewModel true drives a fresh copy of the view in
 * BackgroundView, and View is hidden. FadeToBlackCard and FadeToClassicPlus set up that same pair
 * and then either navigate to BCMemberBarcodePage or fade View back in. OnAppearing and
 * OnDisappearing pair up the user-details subscription, the view animations and the expiration
 * timer. Handlers on BackgroundView stop the animation of a view leaving it and start the one
 * arriving.
 */
using System;
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckInPage : QRContentBasePage
    {
        private NoKeyTagCheckInView noKeyTagCheckInView;
        private KeyTagCheckInView keyTagCheckInView;
        private KeyTagCheckInPlusView _keyTagCheckInPlusView;
        /// <summary>
        /// Starts as the page's BindingContext, but RefreshUI and the Fade methods may swap it for
        /// a transition model; BindingContext keeps the original.
        /// </summary>
        private CheckInViewModel _viewModel;

        public CheckInPage(bool upgradeAnimation = false)
        {
            _viewModel = new CheckInViewModel(
                this,
                Dependencies.UserManager,
                Dependencies.Get<ILocalizationService>(),
                Dependencies.Get<IAmenitiesService>(),
                Dependencies.Get<IDialogService>(),
                Dependencies.Get<IMembershipUpgradeHandler>(),
                Dependencies.FeatureAvailability,
                isTransitionViewModel: false,
                upgradeAnimation: upgradeAnimation);

            BindingContext = _viewModel;
            // Set before InitializeComponent, so XAML bindings see the key tag on their first
            // evaluation.
            _viewModel.KeyTag = Dependencies.UserManager?.UserKeyTag;

            InitializeComponent();

            noKeyTagCheckInView = new NoKeyTagCheckInView();

            keyTagCheckInView = new KeyTagCheckInView(_viewModel, this);
            
            _keyTagCheckInPlusView = new KeyTagCheckInPlusView(_viewModel, this);

            // BackgroundView is created by InitializeComponent, so these subscriptions must come
            // after it.
            BackgroundView.PropertyChanging += OnBackgroundViewPropertyChanging;
            BackgroundView.PropertyChanged += OnBackgroundViewPropertyChanged;
            NavigationBarBGColor = Color.Transparent;

            // Puts the first content into View; OnAppearing runs the same logic again through
            // RefreshUiAndData.
            RefreshUI(_viewModel);
        }

        /// <summary>
        /// This page provides no image to the base page.
        /// </summary>
        public override Image QRImage => null;

        /// <summary>
        /// Re-reads the key tag and then chooses the content. A user with key-tag data gets the
        /// purple background and either the Plus or the plain view; anyone else gets
        /// noKeyTagCheckInView. Each call may replace _viewModel and BackgroundView.Content.
        /// </summary>
        private void RefreshUI(CheckInViewModel checkInViewModel)
        {
            checkInViewModel.KeyTag = Dependencies.UserManager?.UserKeyTag;

            if (checkInViewModel.ShowKeyTagData)
            {
                BackgroundColor = (Color) ResourceHelper.Get(ResourceKeys.Global_Colors_PFPurple);

                // Started without awaiting, so the view switch below does not wait for the
                // amenities request.
                checkInViewModel.GetAmenitiesList(checkInViewModel.GALDALINClubId).DoNotAwait();

                if (Dependencies.UserManager.IsClassicPlusMember)
                {
                    View.Content = _keyTagCheckInPlusView;

                    // Only Approved or Pending upgrade status builds the transition copy; any
                    // other status leaves BackgroundView as it is.
                    if (Dependencies.UserManager != null &&
                        (Dependencies.UserManager.UserUpgradeStatus == Core.UserManager.PendingUpgradeStatus.Approved ||
                        Dependencies.UserManager.UserUpgradeStatus == Core.UserManager.PendingUpgradeStatus.Pending))

                    {
                        // This is a new model in transition mode for the background view only.
                        // BindingContext still points to the original model.
                        _viewModel = new CheckInViewModel(
                            this,
                            Dependencies.UserManager,
                            Dependencies.Get<ILocalizationService>(),
                            Dependencies.Get<IAmenitiesService>(),
                            Dependencies.Get<IDialogService>(),
                            Dependencies.Get<IMembershipUpgradeHandler>(),
                            Dependencies.FeatureAvailability,
                            isTransitionViewModel: true);

                        _viewModel.KeyTag = Dependencies.UserManager?.UserKeyTag;

                        BackgroundView.Content = new KeyTagCheckInPlusView(_viewModel, this);
                        // View stays hidden until AnimateToClassicPlus fades it back to full
                        // opacity.
                        View.Opacity = 0;
                    }

                }
                else
                {

                    View.Content = keyTagCheckInView;

                    if (Dependencies.UserManager != null &&
                        (Dependencies.UserManager.UserUpgradeStatus == Core.UserManager.PendingUpgradeStatus.Approved ||
                        Dependencies.UserManager.UserUpgradeStatus == Core.UserManager.PendingUpgradeStatus.Pending))

                    {
                        _viewModel = new CheckInViewModel(
                            this,
                            Dependencies.UserManager,
                            Dependencies.Get<ILocalizationService>(),
                            Dependencies.Get<IAmenitiesService>(),
                            Dependencies.Get<IDialogService>(),
                            Dependencies.Get<IMembershipUpgradeHandler>(),
                            Dependencies.FeatureAvailability,
                            isTransitionViewModel: true);

                        _viewModel.KeyTag = Dependencies.UserManager?.UserKeyTag;

                        BackgroundView.Content = new KeyTagCheckInView(_viewModel, this);
                        View.Opacity = 0;
                    }

                }
            }
            else
            {
                // Users without key-tag data get no background copy and no transition.
                HasTranslucentNavigationBar = true;
                View.Content = noKeyTagCheckInView;
            }
        }

        /// <summary>
        /// Posted to the main thread because it changes views and starts navigation. Clearing both
        /// contents first removes the old views before the new page is pushed.
        /// </summary>
        private void AnimateToBlackCard()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                View.Content = null;
                BackgroundView.Content = null;
                // Uses _viewModel, which may be the transition model assigned by RefreshUI or
                // FadeToBlackCard.
                await _viewModel.ChangePage(new BCMemberBarcodePage(upgradeAnimation: true));
            });
        }

        private void AnimateToClassicPlus()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Fades View from its current opacity (0 when a transition was set up) to 1 over
                // 1500 ms. BackgroundView is cleared only after the fade ends, and that clearing
                // stops the background view's animation.
                await View.FadeTo(1, 1500, Easing.CubicIn);
                BackgroundView.Content = null;
            });
        }

        /// <summary>
        /// Reuses a background copy already placed by RefreshUI. It builds one only when
        /// BackgroundView is empty, and always uses the plain KeyTagCheckInView here.
        /// </summary>
        internal void FadeToBlackCard(CheckInViewModel checkInViewModel)
        {
            checkInViewModel.KeyTag = Dependencies.UserManager?.UserKeyTag;

            if (checkInViewModel.ShowKeyTagData)
            {
                if (BackgroundView.Content == null)
                {
                    _viewModel = new CheckInViewModel(
                            this,
                            Dependencies.UserManager,
                            Dependencies.Get<ILocalizationService>(),
                            Dependencies.Get<IAmenitiesService>(),
                            Dependencies.Get<IDialogService>(),
                            Dependencies.Get<IMembershipUpgradeHandler>(),
                            Dependencies.FeatureAvailability,
                            isTransitionViewModel: true);

                    _viewModel.KeyTag = Dependencies.UserManager?.UserKeyTag;

                    BackgroundView.Content = new KeyTagCheckInView(_viewModel, this);
                    View.Opacity = 0;
                }

                AnimateToBlackCard();
            }
            else
            {
                HasTranslucentNavigationBar = true;
                View.Content = noKeyTagCheckInView;
            }
        }

        /// <summary>
        /// Same setup as FadeToBlackCard, but with the Plus view in the background. It ends with a
        /// fade instead of navigation.
        /// </summary>
        public void FadeToClassicPlus(CheckInViewModel checkInViewModel)
        {
            checkInViewModel.KeyTag = Dependencies.UserManager?.UserKeyTag;

            if (checkInViewModel.ShowKeyTagData)
            {
                if (BackgroundView.Content == null)
                {
                    _viewModel = new CheckInViewModel(
                            this,
                            Dependencies.UserManager,
                            Dependencies.Get<ILocalizationService>(),
                            Dependencies.Get<IAmenitiesService>(),
                            Dependencies.Get<IDialogService>(),
                            Dependencies.Get<IMembershipUpgradeHandler>(),
                            Dependencies.FeatureAvailability,
                            isTransitionViewModel: true);

                    _viewModel.KeyTag = Dependencies.UserManager?.UserKeyTag;

                    BackgroundView.Content = new KeyTagCheckInPlusView(_viewModel, this);
                    View.Opacity = 0;
                }

                AnimateToClassicPlus();
            }
            else
            {
                HasTranslucentNavigationBar = true;
                View.Content = noKeyTagCheckInView;
            }
        }

        protected override void OnAppearing()
        {
            // Reloads and rebuilds before base.OnAppearing.
            RefreshUiAndData();

            base.OnAppearing();

            // Removed again in OnDisappearing, so repeated appear and disappear cycles do not
            // stack handlers.
            Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;

            // The two flags are checked separately. Each prebuilt view animates only when its own
            // membership flag is true.
            if (Dependencies.UserManager.IsClassicMember)
            {
                keyTagCheckInView.StartAnimation();
            }

            if (Dependencies.UserManager.IsClassicPlusMember)
            {
                _keyTagCheckInPlusView.StartAnimation();
            }

            // Paired with DisposeTimer in OnDisappearing.
            Dependencies.Get<IKeytagScreenExpirationService>().RestartTimer();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Dependencies.UserManager.UserDetailsChanged -= UserManager_UserDetailsChanged;

            if (Dependencies.UserManager.IsClassicMember)
            {
                keyTagCheckInView.StopAnimation();
            }

            if (Dependencies.UserManager.IsClassicPlusMember)
            {
                _keyTagCheckInPlusView.StopAnimation();
            }

            Dependencies.Get<IKeytagScreenExpirationService>().DisposeTimer();
        }

        /// <summary>
        /// Sends the refresh to the main thread, whatever thread raises the event, because
        /// RefreshUI changes views.
        /// </summary>
        private void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
            => MainThread.BeginInvokeOnMainThread(RefreshUiAndData);

        /// <summary>
        /// Works on BindingContext, the original model, rather than _viewModel. A transition model
        /// is reached only through BackgroundView's content, and it is reloaded without a rebuild.
        /// </summary>
        private void RefreshUiAndData()
        {
            if (BindingContext is CheckInViewModel checkInViewModel)
            {
                checkInViewModel.ReloadData();
                RefreshUI(checkInViewModel);
            }

            // Null-conditional access covers an empty BackgroundView, for example after
            // AnimateToClassicPlus clears it.
            if (BackgroundView?.Content?.BindingContext is CheckInViewModel backgroundViewModel)
            {
                backgroundViewModel.ReloadData();
            }
        }


        /// <summary>
        /// Runs after the new content is set, so cv.Content is the arriving view. Only the property
        /// name is compared, and a ContentView's Content property has the same name "Content".
        /// </summary>
        private void OnBackgroundViewPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ContentPage.ContentProperty.PropertyName)
            {
                if (sender is ContentView cv && cv.Content is KeyTagCheckInView scv)
                    scv.StartAnimation();

                if (sender is ContentView c && c.Content is KeyTagCheckInPlusView cv1)
                    cv1.StartAnimation();
            }
        }

        /// <summary>
        /// Runs before the content is replaced, so cv.Content is still the outgoing view. Its
        /// animation is stopped before it is removed.
        /// </summary>
        private void OnBackgroundViewPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == ContentPage.ContentProperty.PropertyName)
            {
                if (sender is ContentView cv && cv.Content is KeyTagCheckInView scv)
                    scv.StopAnimation();

                if (sender is ContentView c && c.Content is KeyTagCheckInPlusView cv1)
                    cv1.StopAnimation();
            }
        }
    }
}
