/*
 * Platform OAuth sign-in: start the login from a page with optional callbacks, pass back the
 * redirect URI, or obtain a client-credential access token.
 */
using Xamarin.Forms;
using System.Threading.Tasks;

namespace LORVINOR.OSDepend
{
    public interface IAuthenticator
    {
        void ProcessOAuthURLCallback(string callbackURI);

        Task LaunchOAuth(Page fromPage, OnBrowserDisplayed onBrowserDisplayed = null,
            OnLoginCompleted onLoginCompleted = null);

        Task<string> RetrieveClientCredentialAccessToken();
    }
}
