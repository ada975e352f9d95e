// Stands in for AuthenticatorAndroidAuth0 (LORVINOR.Android/src/OSDepend/Android/AuthenticatorAndroidAuth0.cs): the
// universal login through IdentityModel.OidcClient against Environment's sign-in domain, shown in the host's browser
// (HostBrowser) where the phone opens a Chrome custom tab. The client-credential token is AbstractAuth0Authenticator's.
using System;
using System.Threading.Tasks;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using LORVINOR.Core;
using LORVINOR.Models.DTO.Auth;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Host
{
    public class HostAuthenticator : AbstractAuth0Authenticator
    {
        private readonly IBrowser browser;
        private HostBrowser waiting;

        private OnLoginCompleted onLoginCompleted;
        private OnBrowserDisplayed onBrowserDisplayed;

        /// <summary>
        /// browser: where the sign-in page opens; without one, each sign-in opens a new HostBrowser.
        /// </summary>
        public HostAuthenticator(IBrowser browser = null)
        {
            this.browser = browser;
        }

        /// <summary>
        /// The redirect the app was handed as a link goes to the waiting browser, as ActivityMediator hands it to the phone's tab.
        /// </summary>
        public override void ProcessOAuthURLCallback(string callbackURI)
        {
            Logger.Current.Debug("HostAuthenticator callback: " + callbackURI);
            waiting?.Callback(callbackURI);
        }

        /// <summary>
        /// Returns at once; the outcome arrives through onLoginCompleted, as on the phone.
        /// </summary>
        public override Task LaunchOAuth(Page fromPage, OnBrowserDisplayed onBrowserDisplayed, OnLoginCompleted onLoginCompleted)
        {
            var tab = browser ?? new HostBrowser();
            var domain = LORVINOR.Core.Environment.Auth0Domain;
            var authenticator = new OidcClient(new OidcClientOptions
            {
                Authority = domain.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? domain : "https://" + domain,
                ClientId = LORVINOR.Core.Environment.Auth0AuthorizationFlowClientId,
                RedirectUri = LORVINOR.Core.Environment.Auth0LoginRedirectUrl,
                Browser = tab,
                Scope = AbstractAuth0Authenticator.Auth0ClientScope,
                LoadProfile = false
            });
            this.onLoginCompleted = onLoginCompleted;
            this.onBrowserDisplayed = onBrowserDisplayed;
            waiting = tab as HostBrowser;
            if (waiting != null)
                waiting.OnBrowserDisplayed += HostBrowser_OnBrowserDisplayed;

            try
            {
                // The audience parameter makes the sign-in service issue an access token for that API.
                var request = new LoginRequest { FrontChannelExtraParameters = new Parameters { { "audience", LORVINOR.Core.Environment.Auth0Audience } } };
                _ = authenticator.LoginAsync(request).ContinueWith(loginResult =>
                {
                    if (!loginResult.IsFaulted)
                    {
                        var authenticationIDPResponse = new AuthenticationIDPResponse(AuthenticationIDPResponse.FormatAuthResponse(loginResult.Result));

                        this.onLoginCompleted?.Invoke(!loginResult.Result.IsError, authenticationIDPResponse);
                    }
                    else
                    {
                        Logger.Current.Error(loginResult.Exception);
                        Analytics.Current.TrackException(loginResult.Exception);
                        this.onLoginCompleted?.Invoke(false, null);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                this.onLoginCompleted?.Invoke(false, null);
            }

            return Task.CompletedTask;
        }

        private void HostBrowser_OnBrowserDisplayed(object sender, EventArgs e)
        {
            onBrowserDisplayed?.Invoke();
            ((HostBrowser)sender).OnBrowserDisplayed -= HostBrowser_OnBrowserDisplayed;
        }
    }
}
