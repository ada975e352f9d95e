/*
 * Provides a shared client-credentials token fetch for platform authenticators and leaves the
 * browser-based OAuth launch and its callback to subclasses. RetrieveClientCredentialAccessToken
 * builds a JSON body from the client id, secret and audience in Environment and posts it to the
 * token URL. It reads the reply as a string dictionary and returns its "access_token" entry. Any
 * send or parse failure is logged and rethrown inside a new exception. Auth0ClientScope is also
 * read by AuthenticationManager when it builds the password-grant request.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using LORVINOR.Models.DTO.Auth;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Core
{
    public abstract class AbstractAuth0Authenticator : IAuthenticator
    {
        /// <summary>
        /// The standard OpenID Connect offline_access scope asks the token endpoint for a refresh
        /// token as well. AuthenticationManager needs one, because a native login without a refresh
        /// token counts as a failure.
        /// </summary>
        public static string Auth0ClientScope => "openid offline_access";

        public async Task <string> RetrieveClientCredentialAccessToken()
        {
            using (var request = new HttpRequestMessage())
            {
                request.RequestUri = new Uri(Environment.Auth0AccessTokenUrl);
                request.Method = HttpMethod.Post;
                var creds = new ClientCredentialsGrantDTO
                {
                    ClientId = Environment.Auth0ClientCredentialClientId,
                    ClientSecret = Environment.Auth0ClientCredentialClientSecret,
                    Audience = Environment.Auth0Audience
                };
                request.Content = new StringContent(JsonConvert.SerializeObject(creds), Encoding.Default, "application/json");

                try
                {
                    // A request that exceeds 30 seconds throws inside the try, so callers see it
                    // as the wrapped exception below.
                    using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) })
                    {
                        var response = await client.SendAsync(request);
                        var responseBody = await response.Content.ReadAsStringAsync();
                        // The status code is not checked, so an error reply is still parsed here.
                        // If it has no "access_token" key, the indexer on the next line throws,
                        // which also ends in the catch.
                        var responseObject = JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(responseBody);
                        return responseObject["access_token"];
                    }
                }
                catch (Exception ex)
                {
                    Logger.Current.Error(ex, "Unable to retrieve access token via client credentials flow with error:");
                    // Callers only ever get this generic exception; the original failure is kept
                    // as InnerException.
                    throw new System.Exception("Client Credential Auth unable to be completed.", ex);
                }
            }
        }

        /// <summary>
        /// Receives the redirect URI of the browser flow;
        /// AuthenticationManager.ProcessOAuthCallbackUrl forwards URLs here through
        /// Dependencies.Authentication.
        /// </summary>
        public abstract void ProcessOAuthURLCallback(string callbackURI);

        /// <summary>
        /// Called by AuthenticationManager.LogInUniversal without awaiting it. The login outcome
        /// must be reported through onLoginCompleted, which stores the tokens and notifies the
        /// delegate.
        /// </summary>
        public abstract Task LaunchOAuth(Page fromPage, OnBrowserDisplayed onBrowserDisplayed, OnLoginCompleted onLoginCompleted);
    }
}
