/*
 * Runs the Auth0 login on Android inside a Chrome Custom Tab and reports the outcome through
 * callbacks rather than through the returned task. Each LaunchOAuth call builds a new
 * ChromeCustomTabAuth and Auth0Client, keeps the caller's callbacks in fields, and starts
 * LoginAsync without awaiting it. The login's continuation turns the result into an
 * AuthenticationIDPResponse. ProcessOAuthURLCallback passes redirect URIs to ActivityMediator.
 */
using Android;
using Auth0.OidcClient;
using LORVINOR.Core;
using LORVINOR.Models.DTO.Auth;
using LORVINOR.OSDepend.Android;
using LORVINOR.Utilities;
using System;
using System.Threading.Tasks;
using IdentityModel.OidcClient.Browser;
using Plugin.CurrentActivity;
using Xamarin.Forms;

namespace LORVINOR.OSDepend.Android
{
    public class AuthenticatorAndroidAuth0 : AbstractAuth0Authenticator
    {
        IBrowser chromeCustomTab;
        private Auth0Client authenticator;

        private OnLoginCompleted onLoginCompleted;
        private OnBrowserDisplayed onBrowserDisplayed;

        public AuthenticatorAndroidAuth0() : base()
        {

        }

        public override void ProcessOAuthURLCallback(string callbackURI)
        {
            ActivityMediator.Instance.Send(callbackURI);
        }

        public override Task LaunchOAuth(Page fromPage, OnBrowserDisplayed onBrowserDisplayed, OnLoginCompleted onLoginCompleted)
        {
            // Bound to whichever activity CrossCurrentActivity reports at the moment of the call.
            chromeCustomTab = new ChromeCustomTabAuth(CrossCurrentActivity.Current.Activity);

            authenticator = new Auth0Client(new Auth0ClientOptions
            {
                ClientId = LORVINOR.Core.Environment.Auth0AuthorizationFlowClientId,
                Domain = LORVINOR.Core.Environment.Auth0Domain,
                RedirectUri = LORVINOR.Core.Environment.Auth0LoginRedirectUrl,
                Browser = chromeCustomTab,
                Scope = AbstractAuth0Authenticator.Auth0ClientScope
            });
            this.onLoginCompleted = onLoginCompleted;
            (chromeCustomTab as ChromeCustomTabAuth).OnBrowserDisplayed += CustomChromeTabs_OnBrowserDisplayed;
            // Added with +=, so delegates passed by earlier calls stay attached and also fire when
            // a later tab is displayed.
            this.onBrowserDisplayed += onBrowserDisplayed;

            try
            {
                // The discarded task lets LaunchOAuth return before the login ends, and the
                // continuation may run off the UI thread, so onLoginCompleted can be invoked
                // there.
                _ = authenticator.LoginAsync(new { audience = LORVINOR.Core.Environment.Auth0Audience }).ContinueWith(loginResult =>
                {
                    if (!loginResult.IsFaulted)
                    {
                        // A non-faulted login can still carry IsError, so the response is built
                        // either way and the success flag passes !IsError.
                        var authenticationIDPResponse = new AuthenticationIDPResponse(AuthenticationIDPResponse.FormatAuthResponse(loginResult.Result));

                        this.onLoginCompleted?.Invoke(!loginResult.Result.IsError, authenticationIDPResponse);
                    }
                    else
                    {
                        // A faulted task reports false with a null response, logging first when an
                        // exception is attached.
                        if (loginResult.Exception != null)
                        {
                            Logger.Current.Error(loginResult.Exception);
                            Analytics.Current.TrackException(loginResult.Exception);
                        }

                        this.onLoginCompleted?.Invoke(false, null);
                    }
                });
            }
            catch (Exception ex)
            {
                // Reached only by exceptions thrown while starting LoginAsync or attaching the
                // continuation; failures of the login itself arrive through the faulted branch.
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                this.onLoginCompleted?.Invoke(false, null);
            }

            return Task.CompletedTask;
        }

        private void CustomChromeTabs_OnBrowserDisplayed(object sender, EventArgs e)
        {
            // Unsubscribes after the first display, so this handler runs at most once per tab.
            onBrowserDisplayed?.Invoke();
            (chromeCustomTab as ChromeCustomTabAuth).OnBrowserDisplayed -= CustomChromeTabs_OnBrowserDisplayed;
        }
    }
}
