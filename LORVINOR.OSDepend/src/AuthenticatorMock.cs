/*
 * Handles sign-in without a real flow: launching it reports success at once with a fixed access
 * token. The other members do nothing or yield an empty token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Models.DTO.Auth;
using Xamarin.Forms;

namespace LORVINOR.OSDepend
{
    public class AuthenticatorMock : IAuthenticator
    {
        public AuthenticatorMock()
        {
        }

        public Task LaunchOAuth(Page fromPage, OnBrowserDisplayed onBrowserDisplayed, OnLoginCompleted onLoginCompleted)
        {
            var response = new Dictionary<string, string>();
            response.Add("access_token", "MockAccessToken");
            // This runs synchronously. The caller's completion handler has already fired by the
            // time the already-completed task comes back, and if no handler is passed nothing
            // happens.
            onLoginCompleted?.Invoke(true, new AuthenticationIDPResponse(response));
            return Task.CompletedTask;
        }

        public void ProcessOAuthURLCallback(string callbackURI)
        {
        }

        public Task<string> RetrieveClientCredentialAccessToken()
        {
            return Task.FromResult(string.Empty);
        }
    }
}
