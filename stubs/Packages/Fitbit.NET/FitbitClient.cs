// Stand-in for the Fitbit.NET package (Fitbit.Api.Portable): the Web API client and OAuth 2 helper the app
// calls, over HTTP with Newtonsoft.Json. Requests the app addresses to the Fitbit hosts go to the base
// addresses set in FitbitClient.ApiBaseAddress / OAuth2Helper.WebAuthBaseAddress.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Fitbit.Api.Portable.Models;
using Fitbit.Api.Portable.OAuth2;
using Fitbit.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Fitbit.Models
{
    /// <summary>One entry of the "errors" list in a Fitbit error response.</summary>
    public class ApiError
    {
        public string ErrorType { get; set; }

        public string Message { get; set; }
    }
}

namespace Fitbit.Api.Portable
{
    public class FitbitAppCredentials
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }
    }

    /// <summary>Named by the client's constructor; the app passes none.</summary>
    public interface IFitbitInterceptor
    {
    }

    /// <summary>Named by the client's constructor; the app passes none.</summary>
    public interface ITokenManager
    {
    }

    public class FitbitException : Exception
    {
        public FitbitException(string message, Exception innerException, IList<ApiError> apiErrors)
            : base(message, innerException)
        {
            ApiErrors = apiErrors ?? new List<ApiError>();
        }

        public IList<ApiError> ApiErrors { get; }
    }

    public class FitbitRequestException : FitbitException
    {
        public FitbitRequestException(HttpResponseMessage response, IList<ApiError> apiErrors)
            : base($"Fitbit request failed with status {(int)response.StatusCode} {response.StatusCode}.", null, apiErrors)
        {
            Response = response;
        }

        public HttpResponseMessage Response { get; }
    }

    public class FitbitClient
    {
        /// <summary>Where requests addressed to https://api.fitbit.com go.</summary>
        public static Uri ApiBaseAddress { get; set; } = new Uri("https://api.fitbit.com/");

        private readonly bool enableOAuth2TokenRefresh;

        /// <summary>
        /// Only the credentials, the access token and the refresh switch are kept; the interceptor
        /// and token manager arguments are ignored here, unlike Fitbit.NET, which runs a given
        /// interceptor around each request and refreshes tokens through the given token manager.
        /// </summary>
        public FitbitClient(FitbitAppCredentials credentials, OAuth2AccessToken accessToken, IFitbitInterceptor interceptor = null,
                            bool enableOAuth2TokenRefresh = true, ITokenManager tokenManager = null)
        {
            AppCredentials = credentials;
            AccessToken = accessToken;
            this.enableOAuth2TokenRefresh = enableOAuth2TokenRefresh;
            HttpClient = new HttpClient(new FitbitHostHandler());
        }

        public FitbitAppCredentials AppCredentials { get; }

        public OAuth2AccessToken AccessToken { get; set; }

        public HttpClient HttpClient { get; }

        public async Task<string> GetApiFreeResponseAsync(string apiPath)
        {
            using (var response = await SendAsync(HttpMethod.Get, apiPath, null))
                return await response.Content.ReadAsStringAsync();
        }

        public async Task<UserProfile> GetUserProfileAsync(string encodedUserId = null)
        {
            var json = await GetApiFreeResponseAsync($"https://api.fitbit.com/1/user/{encodedUserId ?? "-"}/profile.json");
            return JObject.Parse(json)["user"].ToObject<UserProfile>();
        }

        public async Task<ActivityLog> LogActivityAsync(ActivityLog activityLog, string encodedUserId = null)
        {
            var form = new Dictionary<string, string>
            {
                ["activityId"] = activityLog.ActivityId.ToString(CultureInfo.InvariantCulture),
                ["activityName"] = activityLog.Name,
                ["manualCalories"] = activityLog.Calories.ToString(CultureInfo.InvariantCulture),
                ["durationMillis"] = activityLog.Duration.ToString(CultureInfo.InvariantCulture),
                ["date"] = activityLog.Date,
                ["distance"] = activityLog.Distance.ToString(CultureInfo.InvariantCulture)
            };
            using (var response = await SendAsync(HttpMethod.Post, $"https://api.fitbit.com/1/user/{encodedUserId ?? "-"}/activities.json", new FormUrlEncodedContent(form)))
                return JObject.Parse(await response.Content.ReadAsStringAsync())["activityLog"]?.ToObject<ActivityLog>();
        }

        public async Task<OAuth2AccessToken> RefreshOAuth2TokenAsync()
        {
            AccessToken = await new OAuth2Helper(AppCredentials, null).RefreshTokenAsync(AccessToken?.RefreshToken);
            return AccessToken;
        }

        /// <summary>Sends with the access token; an expired token is refreshed once (when refresh is on) and the
        /// request repeated. A failed response becomes a <see cref="FitbitRequestException"/> with the API's errors.</summary>
        private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, HttpContent content)
        {
            for (var attempt = 0; ; attempt++)
            {
                var request = new HttpRequestMessage(method, url) { Content = content };
                if (!string.IsNullOrEmpty(AccessToken?.Token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken.Token);

                var response = await HttpClient.SendAsync(request);
                if (response.IsSuccessStatusCode)
                    return response;

                var errors = await ReadErrors(response);
                if (attempt == 0 && enableOAuth2TokenRefresh && errors.Any(e => e.ErrorType == "expired_token"))
                {
                    await RefreshOAuth2TokenAsync();
                    continue;
                }
                throw new FitbitRequestException(response, errors);
            }
        }

        internal static async Task<IList<ApiError>> ReadErrors(HttpResponseMessage response)
        {
            try
            {
                var body = JObject.Parse(await response.Content.ReadAsStringAsync());
                return body["errors"]?.ToObject<List<ApiError>>() ?? new List<ApiError>();
            }
            catch (JsonException)
            {
                return new List<ApiError>();
            }
        }

        /// <summary>Moves requests for the Fitbit hosts to the set base addresses.</summary>
        private sealed class FitbitHostHandler : DelegatingHandler
        {
            public FitbitHostHandler()
                : base(new HttpClientHandler())
            {
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                request.RequestUri = OAuth2Helper.Rebase(request.RequestUri);
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}

namespace Fitbit.Api.Portable.OAuth2
{
    public class OAuth2AccessToken
    {
        [JsonProperty("access_token")]
        public string Token { get; set; }

        /// <summary>Seconds.</summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        public DateTime UtcExpirationDate { get; set; }

        public bool IsFresh()
        {
            return DateTime.UtcNow < UtcExpirationDate;
        }
    }

    public class OAuth2Helper
    {
        /// <summary>Where requests addressed to https://www.fitbit.com (the sign-in page) go.</summary>
        public static Uri WebAuthBaseAddress { get; set; } = new Uri("https://www.fitbit.com/");

        private static readonly HttpClient httpClient = new HttpClient();

        private readonly FitbitAppCredentials credentials;
        private readonly string redirectUri;

        public OAuth2Helper(FitbitAppCredentials credentials, string redirectUri)
        {
            this.credentials = credentials;
            this.redirectUri = redirectUri;
        }

        public string GenerateAuthUrl(string[] scopeTypes, string state = null)
        {
            var query = $"response_type=code&client_id={Uri.EscapeDataString(credentials.ClientId ?? string.Empty)}" +
                        $"&redirect_uri={Uri.EscapeDataString(redirectUri ?? string.Empty)}" +
                        $"&scope={Uri.EscapeDataString(string.Join(" ", scopeTypes))}" +
                        (state == null ? string.Empty : $"&state={Uri.EscapeDataString(state)}");
            return new Uri(WebAuthBaseAddress, "oauth2/authorize?" + query).ToString();
        }

        public Task<OAuth2AccessToken> ExchangeAuthCodeForAccessTokenAsync(string code)
        {
            return RequestTokenAsync(new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code",
                ["client_id"] = credentials.ClientId,
                ["redirect_uri"] = redirectUri,
                ["code"] = code
            });
        }

        internal Task<OAuth2AccessToken> RefreshTokenAsync(string refreshToken)
        {
            return RequestTokenAsync(new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token",
                ["refresh_token"] = refreshToken
            });
        }

        internal static Uri Rebase(Uri uri)
        {
            Uri target = uri.Host == "api.fitbit.com" ? FitbitClient.ApiBaseAddress : uri.Host == "www.fitbit.com" ? OAuth2Helper.WebAuthBaseAddress : null;
            return target == null ? uri : new Uri(target, uri.PathAndQuery.TrimStart('/'));
        }

        private async Task<OAuth2AccessToken> RequestTokenAsync(Dictionary<string, string> form)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(FitbitClient.ApiBaseAddress, "oauth2/token"))
            {
                Content = new FormUrlEncodedContent(form.Where(p => p.Value != null))
            };
            var basic = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{credentials.ClientId}:{credentials.ClientSecret}"));
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", basic);
            using (var response = await httpClient.SendAsync(request))
            {
                if (!response.IsSuccessStatusCode)
                    throw new FitbitRequestException(response, await FitbitClient.ReadErrors(response));
                var token = JsonConvert.DeserializeObject<OAuth2AccessToken>(await response.Content.ReadAsStringAsync());
                token.UtcExpirationDate = DateTime.UtcNow.AddSeconds(token.ExpiresIn);
                return token;
            }
        }
    }
}

namespace Fitbit.Api.Portable.Models
{
    public class UserProfile
    {
        public double Height { get; set; }

        public string HeightUnit { get; set; }

        public double Weight { get; set; }

        public string WeightUnit { get; set; }
    }

    public class ActivityLog
    {
        public long ActivityId { get; set; }

        public string Name { get; set; }

        public int Calories { get; set; }

        /// <summary>yyyy-MM-dd</summary>
        public string Date { get; set; }

        /// <summary>Milliseconds.</summary>
        public long Duration { get; set; }

        public float Distance { get; set; }
    }

    public class Activities
    {
        public long LogId { get; set; }

        public long ActivityTypeId { get; set; }

        public int Calories { get; set; }

        /// <summary>Milliseconds.</summary>
        public long Duration { get; set; }

        public DateTimeOffset OriginalStartTime { get; set; }
    }

    public class ActivityLogsList
    {
        public List<Activities> Activities { get; set; }
    }

    public class Pagination
    {
        public string Next { get; set; }
    }
}
