/*
 * Shows an unlocked guest card with its QR code and fades the navigation bar text as the user
 * scrolls. The constructor picks the white-card or standard view model and binds the page barcode
 * to its BarCode property. Leaving the page stops the gear animation, disposes the expiration
 * timer and detaches the scroll handler.
 */
using System;
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Models;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.XAML_Extensions;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BCGuestUnlockedPage : QRContentBasePage
    {
        /// <summary>
        /// Sentinel meaning no scroll has been seen yet; the first Scrolled event replaces it with
        /// the starting offset.
        /// </summary>
        double startPointY = double.MinValue;

        public BCGuestUnlockedPage (BlackCardGuestModel guestModel, bool isWhiteCard)
        {

            BindingContext = isWhiteCard ? new BCGuestWhiteCardMemberUnlockedViewModel(this, guestModel, Dependencies.Get<ILocalizationService>()) : new BCGuestUnlockedViewModel(this, guestModel, Dependencies.Get<ILocalizationService>());
            InitializeComponent();

            NavigationBarBGColor = Color.Transparent;
            HasTranslucentNavigationBar = false;

            // Binds by property name, so either view model works if it exposes BarCode.
            SetBinding(BarcodeProperty, nameof(BCGuestUnlockedViewModel.BarCode));
        }

        public override Image QRImage => qrCodeImage;

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            AnimatedGearsView.StopAnimation();
            Dependencies.Get<IKeytagScreenExpirationService>().DisposeTimer();
            scrollView.Scrolled -= ScrollViewScrolled;
        }

        void ScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            var scrollView = sender as ExtendedScrollView;
            if (scrollView != null)
            {
                var scrollPointY = scrollView.ScrollY;
                if (startPointY == double.MinValue)
                    startPointY = scrollPointY;
                var maxValue = 10;
                var diff = startPointY - scrollPointY;
                // Alpha falls 0.1 per unit scrolled: a 5-unit move gives percentage 0.5 and alpha
                // 0.5. From 10 units on, the text is fully transparent.
                var percentage = (maxValue * Math.Abs(diff)) / 100;
                var finalPoint = percentage > 1 ? 0 : 1 - percentage;
                NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite).MultiplyAlpha(finalPoint);
            }
        }
    }
}
