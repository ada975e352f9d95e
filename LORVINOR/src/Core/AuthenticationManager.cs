/*
 * Holds the app's Auth0 session as static state. Tokens live in the secure store under the Auth0
 * domain, and one shared PFRefreshTokenDelegatingHandler is built from them. Init must supply a
 * delegate first: HasValidSession, LogOut and LogInUniversal throw without one, and both login
 * paths report their outcomes through it. Native login posts a password grant, and universal login
 * goes through the platform authenticator's browser flow. Each successful login stores the tokens
 * and then builds the handler, whose TokenRefreshed event writes renewed tokens back. LogOut
 * clears the stored tokens, drops the handler and reinitializes the GALDALIN services.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using Microsoft.IdentityModel.Tokens;
using LORVINOR.Models.DTO.Auth;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Core
{
    public class AuthenticationManager
    {
        /// <summary>
        /// The two sign-in paths: LogInNative (credentials in the app) and LogInUniversal (the browser).
        /// </summary>
        public enum LoginType
        {
            Native,
            Universal
        }

        /// <summary>
        /// One shared parser, used by HasValidSession only to read the expiry of the stored access
        /// token.
        /// </summary>
        private static readonly System.IdentityModel.Tokens.Jwt.JwtSecurityTokenHandler JwtSecurityTokenHandler = new System.IdentityModel.Tokens.Jwt.JwtSecurityTokenHandler();
        /// <summary>
        /// A grace period after expiry, not a margin before it. With ValidTo 12:00:00, at 12:00:20
        /// the check is 11:59:50 &gt; 12:00:00, which is false, so the token is still handed to the
        /// handler. At 12:00:40 the check is true, so it is dropped.
        /// </summary>
        private static readonly TimeSpan AccessTokenValidToInterval = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Set only by Init; every login and logout outcome is reported to it.
        /// </summary>
        private static IAuthenticationManagerDelegate authenticationManagerDelegate;

        /// <summary>
        /// Replaced on each successful login, session check and reset, and set to null by LogOut.
        /// Only this class can assign it.
        /// </summary>
        public static PFRefreshTokenDelegatingHandler RefreshTokenDelegatingHandler { get; private set; }

        public static void Init(IAuthenticationManagerDelegate managerDelegateInstance)
        {
            if (managerDelegateInstance == null)
            {
                throw new ArgumentException("IAuthenticationDelegate instance can not be null.");
            }

            authenticationManagerDelegate = managerDelegateInstance;
        }

        /// <summary>
        /// Returns true only when a refresh token is stored and a handler was built from it. A
        /// missing refresh token, or any exception while reading or parsing, gives false.
        /// </summary>
        public static bool HasValidSession()
        {
            if (authenticationManagerDelegate == null)
            {
                throw new Exception("AuthenticationDelegate instance can not be null.");
            }

            bool result;
            try
            {
                result = true;
                var domainString = Environment.Auth0Domain;
                var accessTokenTask = Dependencies.SecureStore.GetValueAsync<string>(SecureStoreKeyEnum.OAuthAccessToken, domainString);
                var refreshTokenTask = Dependencies.SecureStore.GetValueAsync<string>(SecureStoreKeyEnum.OAuthRefreshToken, domainString);
                // Blocks the calling thread until both store reads finish. A failure in either
                // surfaces as an exception, which the catch turns into false.
                Task.WaitAll(accessTokenTask, refreshTokenTask);
                var accessToken = accessTokenTask.Result;
                var refreshToken = refreshTokenTask.Result;
                // ReadToken throws on a null or malformed access token, so the result is false
                // even when a valid refresh token is stored.
                var securityToken = JwtSecurityTokenHandler.ReadToken(accessToken);
                var needsRefresh = DateTime.UtcNow - AccessTokenValidToInterval > securityToken.ValidTo;
                // The refresh token decides validity; an expired access token alone does not end
                // the session.
                if (string.IsNullOrEmpty(refreshToken))
                {
                    result = false;
                }
                else if (needsRefresh)
                {
                    // The access token is past the grace period, so the handler starts with only
                    // the refresh token and a null access token.
                    InitializeRefreshTokenDelegatingHandler(refreshToken);
                }
                else
                {
                    InitializeRefreshTokenDelegatingHandler(refreshToken, accessToken);
                }
            }
            catch (Exception ex)
            {
                result = false;
                Logger.Current.Error(ex, "Error attempting to read tokens or instantiate http refreshtoken handler:");
            }

            return result;
        }

        /// <summary>
        /// Builds a new handler from the token URL, the authorization-flow client id, the refresh
        /// token and the optional access token. It subscribes TokenRefresh so that renewed tokens
        /// reach the secure store.
        /// </summary>
        private static void InitializeRefreshTokenDelegatingHandler(string refreshToken, string accessToken = null)
        {
            RefreshTokenDelegatingHandler = new PFRefreshTokenDelegatingHandler(Environment.Auth0AccessTokenUrl, Environment.Auth0AuthorizationFlowClientId,
                null, refreshToken, accessToken, new HttpClientHandler());
            RefreshTokenDelegatingHandler.TokenRefreshed += TokenRefresh;
        }

        /// <summary>
        /// MembershipRetrievingErrorState calls this with freshly read stored tokens to rebuild the
        /// handler in place.
        /// </summary>
        public static void ResetRefreshTokenDelegatingHandler(string refreshToken, string accessToken = null)
        {
            // The old handler, if any, is unsubscribed before it is disposed.
            if (RefreshTokenDelegatingHandler != null)
            {
                RefreshTokenDelegatingHandler.TokenRefreshed -= TokenRefresh;
            }


            RefreshTokenDelegatingHandler?.Dispose();
            RefreshTokenDelegatingHandler = null;

            // The new handler is subscribed to TokenRefreshed, so tokens it renews are
            // written to the secure store.
            RefreshTokenDelegatingHandler = new PFRefreshTokenDelegatingHandler(Environment.Auth0AccessTokenUrl, Environment.Auth0AuthorizationFlowClientId,
                null, refreshToken, accessToken, new HttpClientHandler());
            RefreshTokenDelegatingHandler.TokenRefreshed += TokenRefresh;
        }

        /// <summary>
        /// Clears the session in this order: stored tokens, handler, registered HttpClient, then
        /// the delegate's OnLogOut. Services are reinitialized last. It throws before touching
        /// anything if Init was never called.
        /// </summary>
        public static void LogOut()
        {
            Logger.Current.Debug("Logging the user out.");

            if (authenticationManagerDelegate == null)
            {
                throw new Exception("AuthenticationDelegate instance can not be null.");
            }
            
            Dependencies.SecureStore.RemoveValueAsync(SecureStoreKeyEnum.OAuthAccessToken, Core.Environment.Auth0Domain);
            Dependencies.SecureStore.RemoveValueAsync(SecureStoreKeyEnum.OAuthRefreshToken, Core.Environment.Auth0Domain); 
            // The DigitalMemberCancel entry is cleared together with the tokens, so it does not
            // carry over to the next login.
            Dependencies.SecureStore.RemoveValueAsync(SecureStoreKeyEnum.DigitalMemberCancel, Core.Environment.Auth0Domain);
            RefreshTokenDelegatingHandler?.Dispose();
            Dependencies.TearDownAndUnregisterImplementation<HttpClient>();
            authenticationManagerDelegate.OnLogOut();
            RefreshTokenDelegatingHandler = null;          
            
            // Runs after the handler is gone, so the services come back up without the old
            // session.
            Dependencies.GALDALINServices.InitializeServices();
        }

        /// <summary>
        /// Subscribed to every handler this class creates. The access token is always written. A
        /// refresh reply with no refresh token leaves the stored refresh token as it was.
        /// </summary>
        static async void TokenRefresh(object sender, TokenRefreshedEventArgs tokens)
        {
            await Dependencies.SecureStore.SetValueAsync<string>(SecureStoreKeyEnum.OAuthAccessToken, tokens.AccessToken, Core.Environment.Auth0Domain);

            if (!string.IsNullOrEmpty(tokens.RefreshToken))
            {
                await Dependencies.SecureStore.SetValueAsync<string>(SecureStoreKeyEnum.OAuthRefreshToken, tokens.RefreshToken, Core.Environment.Auth0Domain);
            }
        }

        /// <summary>
        /// Posts a password grant as form data and reports the outcome twice: to the optional
        /// loginCompleted callback (success flag and error description) and to the delegate.
        /// </summary>
        public static async Task LogInNative(string username, string password, Func<bool, string, Task> loginCompleted = null)
        {
            try
            {
                var values = new Dictionary<string, string>
                {
                    { "grant_type", "password" },
                    { "username", username },
                    { "password", password },
                    { "audience", Core.Environment.Auth0Audience },
                    { "scope", AbstractAuth0Authenticator.Auth0ClientScope },
                    { "client_id", Core.Environment.Auth0AuthorizationFlowClientId }
                };
                var reqContent = new FormUrlEncodedContent(values);

                using (var auth0RestClient = new HttpClient())
                {
                    var response = await auth0RestClient.PostAsync(Environment.Auth0AccessTokenUrl, reqContent);
                    var content = await response.Content.ReadAsStringAsync();
                    var loginResponse = Auth0RestLoginResponse.FromJson(content);

                    // Success needs status 200 and both tokens. A 200 reply carrying an access
                    // token but no refresh token is a failure, and nothing is stored.
                    var success = response.StatusCode == System.Net.HttpStatusCode.OK && !string.IsNullOrEmpty(loginResponse.AccessToken) && !string.IsNullOrEmpty(loginResponse.RefreshToken);
                    if (success)
                    {
                        var domainString = Core.Environment.Auth0Domain;
                        var accessTokenTask = Dependencies.SecureStore.SetValueAsync(SecureStoreKeyEnum.OAuthAccessToken, loginResponse.AccessToken, domainString);
                        var refreshTokenTask = Dependencies.SecureStore.SetValueAsync(SecureStoreKeyEnum.OAuthRefreshToken, loginResponse.RefreshToken, domainString);
                        // Both store writes finish before the handler is built, so tokens it later
                        // refreshes do not race these first writes.
                        await Task.WhenAll(accessTokenTask, refreshTokenTask);
                        InitializeRefreshTokenDelegatingHandler(loginResponse.RefreshToken, loginResponse.AccessToken);
                    }
                    if (loginCompleted != null)
                    {
                        // On failure the server's error description is passed through; on success
                        // it is whatever the body held, possibly null.
                        await loginCompleted(success, loginResponse.ErrorDescription);
                    }

                    authenticationManagerDelegate.OnLoginCompleted(success ? LoginCompletionStatus.Success : LoginCompletionStatus.Failure);
                }
            }
            catch (Exception exc)
            {
                // The catch also covers exceptions thrown by loginCompleted itself; in that case
                // the callback runs a second time, with false and an empty message.
                if (loginCompleted != null)
                {
                    await loginCompleted(false, string.Empty);
                }
                authenticationManagerDelegate.OnLoginCompleted(LoginCompletionStatus.Failure);
            }
        }

        /// <summary>
        /// returns true if reset was triggered, or false if rate limited or error
        /// </summary>
        public static async Task<bool> ResetPasswordNative(string email)
        {
            try
            {
                var values = new Dictionary<string, string>
                {
                    { "email", email },
                    { "client_id", Core.Environment.Auth0AuthorizationFlowClientId },
                    { "connection", Core.Environment.Auth0ConnectionName },
                };
                var reqContent = new FormUrlEncodedContent(values);

                using (var auth0RestClient = new HttpClient())
                {
                    var response = await auth0RestClient.PostAsync(Environment.Auth0PasswordResetUrl, reqContent);
                    // Any 2xx status counts as triggered. A rate-limit or other error status gives
                    // false without logging; only thrown exceptions are logged.
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                return false;
            }
        }

        /// <summary>
        /// Returns as soon as the browser flow starts. Results come back later through the
        /// callbacks below, which store tokens and notify the delegate.
        /// </summary>
        public static void LogInUniversal(Page fromPage, Action browserDisplayed = null, Action<bool> loginCompleted = null)
        {
            if (authenticationManagerDelegate == null)
            {
                throw new Exception("AuthenticationDelegate instance can not be null.");
            }

            Analytics.Current.TrackLinkIntent(new LinkIntent(LinkIntent.IntentTypes.Auth0Login), Analytics.LinkAction.Navigating);
            LORVINOR.Core.Extensions.TaskExtensions.DoNotAwait(Dependencies.Authentication.LaunchOAuth(fromPage,
                () => { browserDisplayed?.Invoke(); },
                async (bool success, AuthenticationIDPResponse response) =>
                {
                    // Tokens are stored only when the flow succeeded with a non-empty access
                    // token. The refresh token is written as received, even if empty.
                    if (success && !string.IsNullOrEmpty(response.AccessToken))
                    {
                        await Dependencies.SecureStore.SetValueAsync(SecureStoreKeyEnum.OAuthAccessToken, response.AccessToken, Core.Environment.Auth0Domain);
                        await Dependencies.SecureStore.SetValueAsync(SecureStoreKeyEnum.OAuthRefreshToken, response.RefreshToken, Core.Environment.Auth0Domain);
                        InitializeRefreshTokenDelegatingHandler(response.RefreshToken, response.AccessToken);
                    }
                    // The caller's callback gets the raw success flag, so it and the delegate
                    // report Success even when no access token was stored above.
                    loginCompleted?.Invoke(success);

                    if (success)
                    {
                        authenticationManagerDelegate.OnLoginCompleted(LoginCompletionStatus.Success);
                    }
                    else
                    {
                        // On failure the reason is read from TokenType. "Invalid state." and
                        // "UserCancel" (any case) map to Failure. Any other value, including empty
                        // when response is null, maps to EmailVerificationRequired.
                        var status = response?.TokenType ?? string.Empty;
                        if (!status.Equals("Invalid state.", StringComparison.OrdinalIgnoreCase) && !status.Equals("UserCancel", StringComparison.OrdinalIgnoreCase))
                        {
                            // response may be null on this path.
                            Logger.Current.Debug("Login Error Exception" + response?.ErrorMessage);
                            authenticationManagerDelegate.OnLoginCompleted(LoginCompletionStatus.EmailVerificationRequired);
                        }
                        else
                        {
                            authenticationManagerDelegate.OnLoginCompleted(LoginCompletionStatus.Failure);
                        }
                    }
                }));
        }

        public static void ProcessOAuthCallbackUrl(string url)
        {
            // Does nothing when no platform authenticator is registered.
            Dependencies.Authentication?.ProcessOAuthURLCallback(url);
        }

        /// <summary>
        /// Reads the email from the userAuthFailure query parameter and asks GALDALINServices to
        /// migrate that user. Returns true only for MigrationSuccessfullyInitiated; an unparsable
        /// URL or any error gives false.
        /// </summary>
        public static async Task<bool> ProcessFailedLoginForMigration(string url)
        {
            Logger.Current.Info("Checking for migration...");
            bool migrationInitiated = false;
            try
            {
                var uri = new Uri(url);
                NameValueCollection queryParams = HttpUtility.ParseQueryString(uri.Query);
                string email = queryParams.Get("userAuthFailure");
                var migrationResult = await Dependencies.GALDALINServices.MigrateUser(email, false);
                if (migrationResult == MobileServiceDTOExtensions.UserMigrationStatus.MigrationSuccessfullyInitiated)
                {
                    migrationInitiated = true;
                }
            }
            catch (Exception exc)
            {
                Logger.Current.Error(exc, "Unable to process failed login url.");
            }
            return migrationInitiated;
        }
    }

    /// <summary>
    /// Test delegate where only OnLogOut has an effect: it sets AttemptedLogout, so a test can
    /// confirm that LogOut reached the delegate.
    /// </summary>
    public class AuthenticationManagerDelegateTestMock : IAuthenticationManagerDelegate
    {
        public AuthenticationManagerDelegateTestMock()
        {
            AttemptedLogout = false;
        }

        public bool AttemptedLogout { get; set; }

        public System.Threading.Tasks.Task OnLoginCompletedAsync(bool success, string message, Exception ex)
        {
            return null;
        }

        public void OnLogOut()
        {
            AttemptedLogout = true;
        }

        public void OnLoginCompleted(LoginCompletionStatus status)
        {
        }
    }
}
