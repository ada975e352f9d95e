/*
 * Shows a keytag trial screen whose barcode is bound to the view model's KeyTag value, runs a gear
 * animation while visible, and reloads the view model when user details change. The event
 * subscription, animation and expiration timer start in OnAppearing and are undone in
 * OnDisappearing, so each appearance pairs with one teardown. Navigation and reloads are posted to
 * the main thread.
 */
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Upgrade;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class KeytagClubTrialPage : QRContentBasePage
    {
        public KeytagClubTrialPage()
        {
            // The view model is assigned before InitializeComponent, so the XAML bindings find it
            // when they are created.
            BindingContext = new KeytagClubTrialViewModel(this, Dependencies.UserManager, Dependencies.Get<IMembershipUpgradeHandler>());

            InitializeComponent();
            SetBinding(BarcodeProperty, "KeyTag");

            NavigationBarBGColor = Color.Transparent;
        }

        public override Image QRImage => qrCodeImage;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            StartAnimation();

            // Unsubscribed in OnDisappearing, so repeated appearances never stack handlers.
            Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;

            Dependencies.Get<IKeytagScreenExpirationService>().RestartTimer();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            StopAnimation();

            Dependencies.UserManager.UserDetailsChanged -= UserManager_UserDetailsChanged;

            Dependencies.Get<IKeytagScreenExpirationService>().DisposeTimer();
        }

        public void StartAnimation() => AnimatedGearsView.StartAnimation();

        public void StopAnimation() => AnimatedGearsView.StopAnimation();

        public void NavigateToCheckInPage() => MainThread.BeginInvokeOnMainThread(async () =>
        {
            var vm = BindingContext as KeytagClubTrialViewModel;
            // If BindingContext was replaced by another type, navigation is skipped.
            if (vm != null)
            {
                await vm.ChangePage(new CheckInPage(upgradeAnimation: true));
            }
        });

        private void UserManager_UserDetailsChanged(object sender, Core.UserManager.UserDetailsChangedEventArgs e) =>
            MainThread.BeginInvokeOnMainThread(RefreshData);

        private void RefreshData()
        {
            var vm = BindingContext as KeytagClubTrialViewModel;
            if (vm != null)
            {
                vm.LoadData();
            }
        }
    }
}
