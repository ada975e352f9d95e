/*
 * Runs the browser step of an OIDC sign-in by opening the start URL in a Chrome Custom Tab, which
 * uses the brand colour for its toolbar and shows the page title. The returned task completes
 * later, when a message comes back through ActivityMediator. The message "UserCancel" gives a
 * cancelled result. Any other message is passed through as the successful response. Both URLs are
 * checked before anything is launched.
 */
using AndroidX.Browser.CustomTabs;
using Android.Content;
using LORVINOR.Forms;
using Android.OS;
using Android.Views;
using Android.Graphics;
using Android.App;
using System.Threading.Tasks;
using System;
using System.Threading;
using IdentityModel.OidcClient.Browser;
using IdentityModel.OidcClient;
using Xamarin.Forms.Platform.Android;

namespace Auth0.OidcClient
{
    public class ChromeCustomTabAuth : IBrowser
    {
        public event EventHandler OnBrowserDisplayed;

        private readonly Activity context;
        private CustomTabsActivityManager customTabs;

        public ChromeCustomTabAuth(Activity context)
        {
            this.context = context;
        }

        public Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(options.StartUrl))
            {
                throw new ArgumentException("Missing StartUrl", nameof(options));
            }

            if (string.IsNullOrWhiteSpace(options.EndUrl))
            {
                throw new ArgumentException("Missing EndUrl", nameof(options));
            }

            var tcs = new TaskCompletionSource<BrowserResult>();

            // The field is replaced on each call, and the builder is created from this manager's
            // session.
            customTabs = new CustomTabsActivityManager(context);
            var backgroundColor = (Xamarin.Forms.Color)ResourceHelper.Get(ResourceKeys.BrandColor);
            Color color = backgroundColor.ToAndroid();
            var builder = new CustomTabsIntent.Builder(customTabs.Session);
            builder.SetToolbarColor((int)color);
            builder.SetShowTitle(true);
            builder.EnableUrlBarHiding();

            CustomTabsIntent customTabsIntent = builder.Build();

            // The callback is declared as null first so the lambda can refer to itself when it
            // unsubscribes.
            ActivityMediator.MessageReceivedEventHandler callback = null;
            callback = (response) =>
            {
                // Unsubscribing before completing means each call takes exactly one message. A
                // second message can then never reach SetResult on an already completed source,
                // which would throw.
                ActivityMediator.Instance.ActivityMessageReceived -= callback;

                if (response == "UserCancel")
                {
                    tcs.SetResult(new BrowserResult { ResultType = BrowserResultType.UserCancel });
                    return;

                }

                tcs.SetResult(new BrowserResult { Response = response, ResultType = BrowserResultType.Success });
            };

            ActivityMediator.Instance.ActivityMessageReceived += callback;
            // Listeners are told before the tab launches, and they receive null event args.
            OnBrowserDisplayed?.Invoke(this, null);
            customTabsIntent.LaunchUrl(context, Android.Net.Uri.Parse(options.StartUrl));
            return tcs.Task;
        }
    }
}
