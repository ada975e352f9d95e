/*
 * Runs a membership checkout inside a web view and turns its navigation events into one outcome.
 * Handle_Navigating and Handle_Error compare each URL with the view model's success and failure
 * return URLs. Success refreshes the user and shows a congratulations screen. Failure, an offers
 * link or another error disposes the web view and pops the page. The shared alreadyLinked flag
 * lets the first outcome win, and content-loaded and navigated events fade the web view in and
 * record analytics.
 */
namespace LORVINOR.Forms
{
    using System;
    using System.Threading.Tasks;
    using Acr.UserDialogs;
    using LORVINOR.Core;
    using LORVINOR.Models.DTO.GALDALIN.MobileService;
    using LORVINOR.Utilities;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.PlatformConfiguration;
    using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

    public partial class WebCheckoutPage : ContentPageBase
    {
        private readonly IUserManager _userManager;
        /// <summary>
        /// Set once an outcome is chosen; after that, fades and further outcome handling are
        /// skipped.
        /// </summary>
        private bool alreadyLinked;
        private string joinURL;
        /// <summary>
        /// Makes the content-loaded handler track the join URL view only once.
        /// </summary>
        private bool postTracked;

        private WebCheckoutParams parametrs;

        public WebCheckoutPage(WebCheckoutParams param, bool isInClubAssistanceJoin)
        {
            BindingContext = new WebCheckoutViewModel(this, param.JoinURL, isInClubAssistanceJoin);
            InitializeComponent();
            joinURL = param.JoinURL;
            parametrs = param;
            _userManager = Dependencies.UserManager;
            On<iOS>().SetUseSafeArea(true);
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so checkout can only be left through
        /// one of the outcomes.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;

        internal void Handle_ContentLoaded(object sender, string url)
        {
            var absUri = url.ToString();
            if (!absUri.Contains("file://") && !alreadyLinked)
            {
                // The fade is started in the background and not awaited, so the handler returns at
                // once.
                Task.Run(async () =>
                {
                    await AnimateAsync();
                });
            }

            // An exact string match, so the same URL with a different query or trailing slash is
            // not tracked here.
            if (joinURL.Equals(absUri) && !postTracked)
            {
                postTracked = true;
                Analytics.Current.TrackLinkIntent(new LinkIntent(LinkIntent.IntentTypes.Join, absUri), Analytics.LinkAction.View);
            }
        }

        internal void Handle_Navigated(object sender, string e)
        {
            var absUri = e.ToString();
            if (!absUri.Contains("file://") && !alreadyLinked)
            {
                Task.Run(async () =>
                {
                    await AnimateAsync();
                });
            }

            // Unlike Handle_ContentLoaded, this tracks a view for every navigation, with no
            // once-only guard.
            Analytics.Current.TrackLinkIntent(new LinkIntent(LinkIntent.IntentTypes.Join, absUri), Analytics.LinkAction.View);
        }

        internal async void Handle_Error(object sender, WebViewErrorEventArgs e)
        {
            // An error on the success return URL still counts as a successful checkout.
            if (e.uri != null && e.uri.Equals(this.BindingContextTyped<WebCheckoutViewModel>().ReturnURL) && !alreadyLinked)
            {
                await ShowCongrats();
            }
            else if (e.uri != null && e.uri.Equals(this.BindingContextTyped<WebCheckoutViewModel>().ReturnURLFailure) && !alreadyLinked)
            {
                alreadyLinked = true;

                RemoveWebView();
            }
            else if (!alreadyLinked)
            {
                // Any other error ends checkout, and the user sees an error alert after the page
                // is popped.
                alreadyLinked = true;

                RemoveWebView(true);
            }
        }

        private async Task AnimateAsync()
        {
            // Both 500 ms fades run together, cross-fading the cover out and the web view in.
            await Task.WhenAll(
            CoverStack.FadeTo(0, 500),
            CheckoutWebView.FadeTo(1, 500));
        }

        internal async void Handle_Navigating(object sender, DecisionHandlerDelegate e)
        {
            if (e.Uri.Equals(this.BindingContextTyped<WebCheckoutViewModel>().ReturnURL) && !alreadyLinked)
            {
                await ShowCongrats();
            }
            else if (e.Uri.Equals(this.BindingContextTyped<WebCheckoutViewModel>().ReturnURLFailure) && !alreadyLinked)
            {
                alreadyLinked = true;

                RemoveWebView();
            }
            else if (e.Uri.Contains("//offers/") && !alreadyLinked)
            {
                alreadyLinked = true;

                RemoveWebView();
            }

            // A click is recorded for every non-blank URL, even after an outcome has been chosen.
            if (!string.IsNullOrWhiteSpace(e.Uri))
            {
                Analytics.Current.TrackLinkIntent(new LinkIntent(LinkIntent.IntentTypes.Join, e.Uri), Analytics.LinkAction.Click);
            }
        }

        private async Task ShowCongrats()
        {
            // The flag is set before the await, so events arriving during the refresh do not start
            // a second outcome.
            alreadyLinked = true;
            DisposeWebView();

            await _userManager.RefreshUserDetails(null);

            if (Dependencies.FeatureAvailability.ShowIAPunsubscribeDialog.IsAvailable)
            {
                App.Current?.ShowDigitalUpgradeCongrats();
            }
            else
            {
                App.Current?.ShowCongrats();
            }
        }

        private void DisposeWebView()
        {
            // Hiding is queued on the main thread, but Dispose runs at once on the calling thread.
            MainThread.BeginInvokeOnMainThread(() => CheckoutWebView.IsVisible = false);
            CheckoutWebView.Dispose();
        }

        private void RemoveWebView(bool showError = false)
        {
            DisposeWebView();

            // The alert is shown only after the pop finishes, so it appears over the previous
            // page.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Navigation.PopAsync();

                if (showError)
                {
                    await UserDialogs.Instance.AlertAsync(new AlertConfig
                    {
                        Title = "Membership Check-out Error",
                        Message = "Oops! It looks like there is an error completing your check-out",
                        OkText = "Dismiss",
                    });
                }
            });
        }
    }
}
