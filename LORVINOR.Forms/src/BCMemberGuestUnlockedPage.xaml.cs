/*
 * Shows a guest's unlocked card page whose QR barcode is bound to the view model's BarCode
 * property, and fades the navigation bar text as the user scrolls. OnAppearing starts the gear
 * animation, restarts the expiration timer, subscribes to scrolling and records the starting
 * offset; OnDisappearing undoes each step, so the two must stay paired.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BCMemberGuestUnlockedPage : QRContentBasePage
    {
        /// <summary>
        /// Scroll offset captured in OnAppearing; the fade is measured from this point.
        /// </summary>
        double startPointY;

        public BCMemberGuestUnlockedPage(BlackCardGuestModel guestModel)
        {
            // Set before InitializeComponent and the BarCode binding, which both read from this
            // view model.
            BindingContext = new BCMemberGuestUnlockedViewModel(this, guestModel, Dependencies.Get<ILocalizationService>());
            InitializeComponent();
            SetBinding(QRContentBasePage.BarcodeProperty, "BarCode");
            HasTranslucentNavigationBar = true;
            NavigationBarBGColor = Color.Transparent;
        }

        public override Image QRImage
        {
            get
            {
                return qrCodeImage;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AnimatedGearsView.StartAnimation();
            Dependencies.Get<IKeytagScreenExpirationService>().RestartTimer();

            scrollView.Scrolled += ScrollViewScrolled;
            startPointY = scrollView.ScrollY;
        }

        void ScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            if (sender is ExtendedScrollView scrollView)
            {
                var scrolledPositionY = scrollView.ScrollY;
                const int maxRelativeDelta = 10;
                var delta = startPointY - scrolledPositionY;
                // Either scroll direction counts. Example: a 5-unit move gives 0.5, so alpha is
                // 0.5; at 10 units or more, alpha is 0.
                var currentDelta = maxRelativeDelta * Math.Abs(delta) / 100;
                var alpha = currentDelta > 1 ? 0 : 1 - currentDelta;
                NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite).MultiplyAlpha(alpha);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            AnimatedGearsView.StopAnimation();
            Dependencies.Get<IKeytagScreenExpirationService>().DisposeTimer();

            // Unsubscribing keeps the handler from being attached twice when the page appears
            // again.
            scrollView.Scrolled -= ScrollViewScrolled;
        }
    }
}
