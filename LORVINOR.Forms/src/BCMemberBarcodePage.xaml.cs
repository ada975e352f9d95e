/*
 * Shows the member barcode page, whose view model supplies the barcode that the base page renders
 * into the image this page exposes. While the page is visible it listens for user-detail changes,
 * runs the gear animation and keeps the keytag expiration timer running, and leaving the page
 * stops these. Each scroll event records the offset and direction and fades the navigation-bar
 * title. When scrolling ends upward at the top, the title goes back to full white.
 */
using LORVINOR.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BCMemberBarcodePage : QRContentBasePage
	{
        double startPointY;
        private enum LastDirection { Up, Down };
        double _startY;
        LastDirection _lastDirection;
        double _currentPos;

        public BCMemberBarcodePage(bool upgradeAnimation = false)
			: base()
		{
			// The view model is set before InitializeComponent so the XAML bindings resolve
			// against it as soon as they are created.
			BindingContext = new BCMemberBarcodeViewModel(this, Dependencies.UserManager, Dependencies.Get<ILocalizationService>(), Dependencies.Get<IAmenitiesService>(), Dependencies.Get<IDialogService>(), Dependencies.Get<IFeatureAvailability>(), upgradeAnimation);

			InitializeComponent();

			NavigationBarBGColor = Color.Transparent;
			HasTranslucentNavigationBar = true;

			// Feeds the view model's barcode into the base page's property, which drives the QR
			// image.
			this.SetBinding(BarcodeProperty, nameof(BCMemberBarcodeViewModel.BarCode));
		}

		public override Image QRImage => qrCodeImage;

		protected override void OnAppearing()
		{
			base.OnAppearing();

			Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;
			AnimatedGearsView.StartAnimation();
            Dependencies.Get<IKeytagScreenExpirationService>().RestartTimer();
            scrollView.Scrolled += ScrollViewScrolled;
            scrollView.ScrollViewFinishedScrollingEvent += ScrollView_ScrollViewFinishedScrollingEvent;
            // Direction is measured from the offset at which the page appears, not from zero.
            startPointY = scrollView.ScrollY;
            _currentPos = startPointY;
        }

        private void ScrollView_ScrollViewFinishedScrollingEvent(object sender, ScrollViewFinishedScrollingEventArgs e)
        {
            // Restores full opacity at the top, since the last scrolled event may not land exactly
            // at zero.
            if (_lastDirection == LastDirection.Up && e.Y <= 0)
            {
                NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite);
            }
        }

        private void ScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            if(sender is ExtendedScrollView scrollView)
            {

                if (DownDirection(_currentPos, e.ScrollY))
                {
                    // Stores the scroll view's own offset as the reference for the next event's
                    // direction test.
                    double startY = _currentPos = scrollView.ScrollY;
                    _lastDirection = LastDirection.Down;
                    CustomAnimation(startY, scrollView.Height);
                }
                else
                {
                    double startY = _currentPos = scrollView.ScrollY;
                    _lastDirection = LastDirection.Up;
                    CustomAnimation(startY, scrollView.Height);
                }
            }
            
        }

        private void CustomAnimation(double startY, double height)
        {
            // The title fades out over the first quarter of the page as the content scrolls up under the bar.
            _startY = startY;
            // Alpha falls linearly to zero over a quarter of the view height. For example, a
            // height of 800 and an offset of 100 give 1 - 100/200 = 0.5, and an offset of 200 or
            // more gives 0. A zero height keeps the title opaque.
            var visible = height > 0 ? System.Math.Max(0, 1 - startY / (height / 4)) : 1;
            NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite).MultiplyAlpha(visible);
        }

        private bool DownDirection(double startY, double currentY)
        {
            // Equal offsets count as downward.
            return startY > currentY ? false : true;
        }

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			Dependencies.UserManager.UserDetailsChanged -= UserManager_UserDetailsChanged;
            scrollView.Scrolled -= ScrollViewScrolled;
			AnimatedGearsView.StopAnimation();
            Dependencies.Get<IKeytagScreenExpirationService>().DisposeTimer();

        }

		private void UserManager_UserDetailsChanged(object sender, LORVINOR.Core.UserManager.UserDetailsChangedEventArgs e)
		{
			// Marshals the reload onto the main thread, whichever thread raises the event.
			MainThread.BeginInvokeOnMainThread(RefreshData);
		}

		private void RefreshData()
		{
			if (BindingContext is BCMemberBarcodeViewModel viewModel)
			{
				viewModel.ReloadData();
			}
		}
	}
}
