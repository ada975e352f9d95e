/*
 * Every request sent through this handler passes through SendAsync, which adds the bearer header
 * and calls RefreshTokensAsync when no token is held or the API answers 401. Both methods share
 * the two token fields, and only RefreshTokensAsync writes them, while holding _refreshLock. A
 * successful renewal updates the fields before raising TokenRefreshed, so subscribers can persist
 * the new tokens.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    /// <summary>
    /// Sends each request with the member's access token. With no access token yet, or when the API
    /// answers 401, it renews the tokens at the sign-in token endpoint with the refresh token and
    /// sends the request once more; a failed renewal throws RefreshTokenHandlerException.
    /// </summary>
    public class PFRefreshTokenDelegatingHandler : DelegatingHandler
    {
        /// <summary>
        /// One slot, so at most one renewal runs at a time; it is released in a finally block even
        /// when renewal throws.
        /// </summary>
        private readonly SemaphoreSlim _refreshLock = new SemaphoreSlim(1, 1);
        private readonly string _tokenEndpoint;
        private readonly string _clientId;
        private readonly string _clientSecret;
        /// <summary>
        /// Not readonly because renewal replaces both tokens; SendAsync reads them without taking
        /// the lock.
        /// </summary>
        private string _refreshToken;
        private string _accessToken;

        public event EventHandler<TokenRefreshedEventArgs> TokenRefreshed;

        public string AccessToken => _accessToken;

        public string RefreshToken => _refreshToken;

        public PFRefreshTokenDelegatingHandler(string tokenEndpoint, string clientId, string clientSecret, string refreshToken, string accessToken, HttpMessageHandler innerHandler)
            : base(innerHandler)
        {
            _tokenEndpoint = tokenEndpoint;
            _clientId = clientId;
            _clientSecret = clientSecret;
            _refreshToken = refreshToken;
            _accessToken = accessToken;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Keeps the token this request actually sends, so RefreshTokensAsync can tell whether
            // another request has already renewed it.
            var accessToken = _accessToken;
            if (string.IsNullOrEmpty(accessToken))
            {
                await RefreshTokensAsync(accessToken, cancellationToken).ConfigureAwait(false);
                accessToken = _accessToken;
            }

            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            if (response.StatusCode != HttpStatusCode.Unauthorized)
            {
                return response;
            }

            // Passes the token that drew the 401; if another request already replaced it, no
            // renewal runs and the retry uses the newer token.
            await RefreshTokensAsync(accessToken, cancellationToken).ConfigureAwait(false);
            response.Dispose();
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _accessToken);
            // This second response is returned whatever its status; a second 401 triggers no
            // further renewal.
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Renews once for all requests that failed with the same token: a request that waited on
        /// the lock finds the token already changed and goes on with it.
        /// </summary>
        private async Task RefreshTokensAsync(string usedAccessToken, CancellationToken cancellationToken)
        {
            await _refreshLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                if (_accessToken != usedAccessToken)
                {
                    return;
                }

                TokenResponse tokenResponse;
                // Built on InnerHandler, so the token request skips this handler and gets no
                // bearer header or 401 handling; false leaves the inner handler usable after the
                // client is disposed.
                using (var tokenClient = new HttpClient(InnerHandler, false))
                {
                    tokenResponse = await tokenClient.RequestRefreshTokenAsync(new RefreshTokenRequest
                    {
                        Address = _tokenEndpoint,
                        ClientId = _clientId,
                        ClientSecret = _clientSecret,
                        RefreshToken = _refreshToken
                    }, cancellationToken).ConfigureAwait(false);
                }

                // Throwing here leaves both token fields unchanged.
                if (tokenResponse.IsError || string.IsNullOrEmpty(tokenResponse.AccessToken))
                {
                    throw new RefreshTokenHandlerException(tokenResponse.ErrorDescription ?? tokenResponse.Error)
                    {
                        HttpStatusCode = tokenResponse.HttpStatusCode,
                        Error = tokenResponse.Error,
                        HttpErrorReason = tokenResponse.HttpErrorReason
                    };
                }

                _accessToken = tokenResponse.AccessToken;
                // When the response carries no new refresh token, the current one is kept for the
                // next renewal.
                if (!string.IsNullOrEmpty(tokenResponse.RefreshToken))
                {
                    _refreshToken = tokenResponse.RefreshToken;
                }

                // Raised while the lock is held, so other renewals wait for subscribers; the event
                // carries the response's refresh token, which may be empty even though the field
                // kept the old one.
                TokenRefreshed?.Invoke(this, new TokenRefreshedEventArgs(tokenResponse.AccessToken, tokenResponse.RefreshToken, tokenResponse.ExpiresIn));
            }
            finally
            {
                _refreshLock.Release();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _refreshLock.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
