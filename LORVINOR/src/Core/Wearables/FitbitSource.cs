/*
 * Connects the app to a Fitbit account: a browser sign-in yields an OAuth2 token, which is cached
 * and used to read the profile and activities and to log weight and workouts. RequestPermissions
 * opens the authorization page and returns a pending task. SetTokenFromUri must then receive the
 * redirect parameters; it exchanges the code, caches the token, rebuilds the client and completes
 * that task. The shared fitbitClient field is null until a cached token exists and is cleared when
 * access is closed or revoked, and IsAvailable and the data calls depend on it. Data calls run
 * through WrapRequest, which logs most failures and returns a default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using Fitbit.Api.Portable;
using Fitbit.Api.Portable.Models;
using Fitbit.Api.Portable.OAuth2;
using Fitbit.Models;
using Newtonsoft.Json;
using LORVINOR.Core.Extensions;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Wearables.Interfaces;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Essentials;

namespace LORVINOR.Core.Wearables
{
  public class FitbitSource : BaseSource, IFitbitSource
  {
    #region Private Types

    /// <summary>
    /// The member names, lowercased, become the scopes requested in RequestPermissions, so adding a
    /// member asks the user for one more scope.
    /// </summary>
    private enum FitbitScope
    {
      Profile,
      Activity,
      Weight,
      Heartrate
    }

    /// <summary>
    /// Extends the library client with paginated activity-log retrieval and a form-posted weight
    /// log.
    /// </summary>
    private class PFFitbitClient : FitbitClient
    {
      #region Constants

      public const string FitbitDateFormatShort = "yyyy-MM-dd";

      private const string FitbitBaseUrl = "https://api.fitbit.com/1/user/-";
      /// <summary>
      /// The placeholder takes the after-date in this format, asks for ascending order and 20
      /// entries per page, and starts at offset 0; later pages come from the response's Next link
      /// instead.
      /// </summary>
      private const string GetActivityLogsRequest = "https://api.fitbit.com/1/user/-/activities/list.json?afterDate={0:yyyy-MM-ddTHH:mm:ss}&sort=asc&limit=20&offset=0";
      private const string SetWeightRequest = "https://api.fitbit.com/1/user/-/body/log/weight.json";
      #endregion

      #region Constructors

      public PFFitbitClient(FitbitAppCredentials credentials, OAuth2AccessToken accessToken,
                            IFitbitInterceptor interceptor = null, bool enableOAuth2TokenRefresh = true,
                            ITokenManager tokenManager = null) : base(credentials, accessToken, interceptor,
                                                                      enableOAuth2TokenRefresh, tokenManager) { }

      #endregion

      #region Public Methods

      /// <summary>
      /// Hides the base method. Each pass fetches either the first-page URL or the previous page's
      /// Next link and appends that page's activities, stopping once Next is null or empty. If the
      /// API links three pages, three requests are made and their lists are concatenated in order.
      /// </summary>
      public new async Task<ActivityLogsList> GetActivityLogsListAsync(DateTime afterDate)
      {
        var resultList = new ActivityLogsList
                         {
                           Activities = new List<Activities>()
                         };

        // An empty instance rather than null gives a null Pagination, so the first request falls
        // back to the formatted first-page URL.
        FitbitActivityLogsList partialResult = new FitbitActivityLogsList();

        do
        {
          var stringResult =
            await GetApiFreeResponseAsync(partialResult?.Pagination?.Next ??
                                          string.Format(GetActivityLogsRequest, afterDate));
          partialResult = JsonConvert.DeserializeObject<FitbitActivityLogsList>(stringResult);

          // A page whose Activities deserializes as null makes AddRange throw
          // ArgumentNullException.
          resultList.Activities.AddRange(partialResult.Activities);
        }
        while (partialResult?.Pagination?.Next?.IsNullOrEmpty() == false);

        return resultList;
      }

      /// <summary>
      /// Sends the date as yyyy-MM-dd and the weight in invariant culture, so the decimal separator
      /// is always a dot. The weight goes out in whatever unit the caller passes; SetBodyDataAsync
      /// passes kilograms. A non-success status throws a FitbitException carrying the status code
      /// name.
      /// </summary>
      public async Task LogWeightAsync(DateTime LogDate, double weight)
      {
        var parameters = new Dictionary<string, string>
                         {
                           ["date"] = LogDate.ToString(FitbitDateFormatShort),
                           ["weight"] = weight.ToString(CultureInfo.InvariantCulture)
                         };

        using (var request = GetRequest(HttpMethod.Post, SetWeightRequest))
        {
          request.Content = new FormUrlEncodedContent(parameters);
          using (var response = await HttpClient.SendAsync(request))
          {
            if (!response.IsSuccessStatusCode)
            {
              throw new FitbitException(response.StatusCode.ToString(), null, null);
            }
          }
        }
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// The bearer header is added only when a token string is present; otherwise the request is
      /// sent without authorization.
      /// </summary>
      private HttpRequestMessage GetRequest(HttpMethod method, string requestUri)
      {
        var message = new HttpRequestMessage(method, requestUri);

        if (!string.IsNullOrEmpty(AccessToken?.Token))
        {
          message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken.Token);
        }

        return message;
      }

      #endregion

      #region Private Types

      /*
       Works around Fitbit library workflow issues:
       Problem: Subnode of the main node returned from Activity log is not supported by Library.
       Solution: add required code based on Library source.
      */
      private class FitbitActivityLogsList : ActivityLogsList
      {
        #region Public Properties

        /// <summary>
        /// Receives the pagination node of the activity-list JSON, whose Next link drives the loop
        /// in GetActivityLogsListAsync.
        /// </summary>
        public Pagination Pagination { get; set; }

        #endregion
      }

      #endregion
    }

    #endregion

    #region Constants

    /// <summary>
    /// Passed to OAuth2Helper both when building the authorization URL and when exchanging the
    /// code, so the two must match.
    /// </summary>
    private const string RedirectScheme = "com.example.PFMobile://PFMobile/FitbitAuth";
    /// <summary>
    /// Key of the cached OAuth2AccessToken. InitializeClient reads it, SetTokenFromUri and
    /// RefreshAndCacheUserToken write it, and InvalidateUserToken removes it.
    /// </summary>
    private const string FitbitCacheKey = "LORVINOR.Fitbit.UserToken";
    /// <summary>
    /// Compared against the profile's HeightUnit and WeightUnit strings in GetBodyDataAsync.
    /// </summary>
    private const string MeasurementsUnitUs = "US";
    private const string MeasurementsUnitMetric = "METRIC";

    private const string FitbitToken_Code = "code";
    /// <summary>
    /// Substring searched for in API error messages wrapped in an AggregateException; a match
    /// triggers one refresh and retry.
    /// </summary>
    private const string FitbitErrorMessage_RefreshTokenExpired = "Refresh token invalid";
    /// <summary>
    /// Substring that marks a revoked token; a match clears the cached token and fires
    /// lostPermissionsCallback.
    /// </summary>
    private const string FitbitErrorMessage_AccessTokenRevoked = "Access token invalid";

    #endregion

    #region Readonly Fields

    private readonly FitbitAppCredentials fitbitAppCredentials = new FitbitAppCredentials
                                                                 {
                                                                   ClientId = Environment.FitbitClientId,
                                                                   ClientSecret = Environment.FitbitApiSecret
                                                                 };

    #endregion

    #region Private Fields

    private PFFitbitClient fitbitClient;
    /// <summary>
    /// Created by RequestPermissions and completed by SetTokenFromUri, so RequestPermissions must
    /// run first.
    /// </summary>
    private TaskCompletionSource<bool> taskPermissionToken;

    /// <summary>
    /// One kilometre is 100,000 centimetres.
    /// </summary>
    private int KilometersToCentimetersMultiplier = 100000;


    #endregion

    #region Constructors

    /// <summary>
    /// Restores the client from a cached token, so a previously authorized account is usable
    /// without signing in again.
    /// </summary>
    public FitbitSource()
    {
      InitializeClient();
    }

    #endregion

    #region Public Methods

    public override WearableKey NameKey => WearableKey.Fitbit;

    protected override string SourceStateKey => "FIT";

    protected override string SourceSyncDateKey => "FIT_SyncDate";

    public string ImagePath => "resource://LORVINOR.Forms.Resources.SvgImages.ic_settings_fitbit.svg";

    public bool IsAvailable => fitbitClient != null;

    #endregion

    #region Private Methods
    /// <summary>
    /// Reads the cache synchronously. When nothing is cached, fitbitClient is left as it was rather
    /// than cleared.
    /// </summary>
    private void InitializeClient()
    {
      var dateCache = Dependencies.Caching.GetFromCacheSynchronously<OAuth2AccessToken>(FitbitCacheKey);

      if (dateCache != null)
      {
        fitbitClient = new PFFitbitClient(fitbitAppCredentials, dateCache);
      }
    }

    /// <summary>
    /// Expects the query parameters of the redirect. If the token carries no expiration, one is
    /// derived from ExpiresIn seconds: an ExpiresIn of 28800 gives now plus eight hours in UTC. The
    /// token is cached for the configured number of days. Any failure, including a missing code, is
    /// logged, tracked and set on the pending task instead of being thrown.
    /// </summary>
    public async Task SetTokenFromUri(Dictionary<string, string> parameters)
    {
      try
      {
        if (parameters.ContainsKey(FitbitToken_Code))
        {
          var authCode = parameters[FitbitToken_Code];

          var client = new OAuth2Helper(fitbitAppCredentials, RedirectScheme);

          var accessToken = await client.ExchangeAuthCodeForAccessTokenAsync(authCode);

          if (accessToken?.UtcExpirationDate == null || accessToken?.UtcExpirationDate == DateTime.MinValue)
            accessToken.UtcExpirationDate = DateTime.Now.ToUniversalTime().AddSeconds(accessToken.ExpiresIn);

          Dependencies.Caching.Set(FitbitCacheKey, accessToken, TimeSpan.FromDays(AppConfiguration.Current.Get(x => x.Settings.FitbitTokenCachingLifespanInDays)));
          // Runs after caching because InitializeClient builds the client from the cached token.
          InitializeClient();

          taskPermissionToken.SetResult(true);
        }
        else
        {
          throw new KeyNotFoundException("Parameter doesn't contain token code");
        }
      }
      catch (Exception exception)
      {
        Logger.Current.Error(exception);
        Analytics.Current.TrackException(exception);
        taskPermissionToken.SetException(exception);
      }
    }

    /// <summary>
    /// Any state other than PermitionsGranted drops the client, making IsAvailable false. The
    /// cached token stays, so a new FitbitSource would restore it.
    /// </summary>
    public Task AdjustState(WearableSourceState state)
    {
      base.AdjustState(state);

      if (state != WearableSourceState.PermitionsGranted)
        fitbitClient = null;
      return Task.FromResult(true);
    }

    /// <summary>
    /// Invoked with NameKey when an API error reports a revoked access token.
    /// </summary>
    public Action<WearableKey> lostPermissionsCallback { get; set; }

    /// <summary>
    /// Refreshes only when a client exists and its token is stale, then checks freshness again.
    /// Refresh errors are swallowed, so a failed refresh yields false.
    /// </summary>
    public async Task<bool> IsAccessPossible()
    {
      if ((fitbitClient != null) && !IsTokenFresh())
      {
        await RefreshAndCacheUserToken();
      }

      return IsTokenFresh();
    }
    /// <summary>
    /// Builds the authorization URL with every FitbitScope and replaces any earlier pending task.
    /// It opens the browser without awaiting it, and the returned task completes only when
    /// SetTokenFromUri runs.
    /// </summary>
    public Task<bool> RequestPermissions()
    {
      /* Prepare web request */
      var client = new OAuth2Helper(fitbitAppCredentials, RedirectScheme);

      var scopes = Enum.GetNames(typeof(FitbitScope)).Select(s => s.ToLower()).ToArray();

      string authUrl = client.GenerateAuthUrl(scopes, null);

      var uriRequest = HttpUtility.UrlDecode(authUrl);

      taskPermissionToken = new TaskCompletionSource<bool>();

      Launcher.TryOpenAsync(new System.Uri(uriRequest));

      return taskPermissionToken.Task;
    }

    /// <summary>
    /// Clearing the cache as well as the client stops a later instance from restoring the token.
    /// </summary>
    private void InvalidateUserToken()
    {
      Dependencies.Caching.Empty(new string[] { FitbitCacheKey });
      fitbitClient = null;
    }

    /// <summary>
    /// Uses the same expiration fallback as SetTokenFromUri. Errors are logged and swallowed, so
    /// callers must recheck freshness themselves.
    /// </summary>
    private async Task RefreshAndCacheUserToken()
    {

      try
      {
        var accessToken = await fitbitClient.RefreshOAuth2TokenAsync();

        if (accessToken?.UtcExpirationDate == null || accessToken?.UtcExpirationDate == DateTime.MinValue)
          accessToken.UtcExpirationDate = DateTime.Now.ToUniversalTime().AddSeconds(accessToken.ExpiresIn);

        Dependencies.Caching.Set(FitbitCacheKey, accessToken, TimeSpan.FromDays(AppConfiguration.Current.Get(x => x.Settings.FitbitTokenCachingLifespanInDays)));
      }
      catch (Exception e)
      {
        Logger.Current.Error(e);
        Analytics.Current.TrackException(e);
      }
    }

    /// <summary>
    /// An AggregateException holding a refresh-token error leads to one refresh and one retry, and
    /// exceptions from that retry propagate to the caller. A FitbitRequestException reporting a
    /// revoked access token clears the token and notifies listeners. Other exceptions are logged.
    /// Every unhandled path returns default, which is null for reference types; a
    /// FitbitRequestException with any other message returns default without logging.
    /// </summary>
    private async Task<T> WrapRequest<T>(Func<PFFitbitClient, Task<T>> request)
    {
      try
      {
        return await PerformRequest(request);
      }
      catch (AggregateException exception)
      {
        if (exception.InnerExceptions.Any(innerException =>
        {
          if (!(innerException is FitbitRequestException fitbitException))
            return false;
          return fitbitException.ApiErrors.Any(error => error.Message.Contains(FitbitErrorMessage_RefreshTokenExpired));
        }))
        {
          await RefreshAndCacheUserToken();
          return await PerformRequest(request);
        }
      }
      catch (FitbitRequestException fitbitException)
      {
        if (fitbitException.ApiErrors.Any(error => error.Message.Contains(FitbitErrorMessage_AccessTokenRevoked)))
        {
          InvalidateUserToken();
          lostPermissionsCallback?.Invoke(NameKey);
        }
      }
      catch (Exception exception)
      {
        Logger.Current.Error(exception);
        Analytics.Current.TrackException(exception);
      }

      return default;
    }

    /// <summary>
    /// Passes the current fitbitClient, which may be null; a lambda calling a method on it then
    /// throws NullReferenceException, and WrapRequest logs it.
    /// </summary>
    private async Task<T> PerformRequest<T>(Func<PFFitbitClient, Task<T>> request)
    {
      return await request(fitbitClient).ConfigureAwait(true);
    }

    /// <summary>
    /// Has no refresh or revocation handling: every exception is logged and swallowed.
    /// </summary>
    private async Task WrapRequest(Func<PFFitbitClient, Task> request)
    {
      try
      {
        await request(fitbitClient);
      }
      catch (Exception exception)
      {
        Logger.Current.Error(exception);
        Analytics.Current.TrackException(exception);
      }
    }

    /// <summary>
    /// False when there is no client or no token.
    /// </summary>
    private bool IsTokenFresh()
    {
      return fitbitClient?.AccessToken?.IsFresh() == true;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns height in inches and weight in pounds, converting metric values. An unknown unit
    /// string throws ArgumentOutOfRangeException here, outside WrapRequest. If the profile request
    /// fails, the result is (0, 0).
    /// </summary>
    public async Task<(double Height, double Weight)> GetBodyDataAsync()
    {
      var profile = await WrapRequest(async client => await client.GetUserProfileAsync());

      if (profile != null)
      {
        var height = profile.HeightUnit switch
        {
          MeasurementsUnitUs => profile.Height,
          MeasurementsUnitMetric => Measurement.CentimetersToInches(profile.Height),
          _ => throw new ArgumentOutOfRangeException()
        };

        var weight = profile.WeightUnit switch
        {
          MeasurementsUnitUs => profile.Weight,
          MeasurementsUnitMetric => Measurement.KilogramsToPounds(profile.Weight),
          _ => throw new ArgumentOutOfRangeException()
        };

        return (height, weight);
      }

      return (default, default);
    }

    /// <summary>
    /// A null weight becomes 0. Pounds are converted to kilograms and any other unit is passed
    /// unchanged, logged against the current local date.
    /// </summary>
    public async Task SetBodyDataAsync(double? height, double? weight,
                                 MemberProfile.HeightUnits heightUnit,
                                 MemberProfile.WeightUnits weightUnit)
    {
      var convertedWeight = weight.GetValueOrDefault();
                if (weightUnit == MemberProfile.WeightUnits.Pounds)
                {
                    convertedWeight = Measurement.PoundsToKilograms(convertedWeight);
                }

      await WrapRequest(async client => await client.LogWeightAsync(System.DateTime.Now, convertedWeight));
    }
    
  /// <summary>
  /// Fetches activities logged after ActivationDate. Millisecond durations become TimeSpans, and
  /// the result is null if the request failed.
  /// </summary>
  public async Task<List<WearableActivity>> GetWorkouts()
    {
      var allWorkouts = await WrapRequest(async client => await client.GetActivityLogsListAsync(ActivationDate));

      return allWorkouts?.Activities?.Select(activity => new WearableActivity
                                                         {
                                                           Udid = activity.LogId.ToString(),
                                                           Sport = activity.ActivityTypeId.ToString(),
                                                           Date = activity.OriginalStartTime.UtcDateTime,
                                                           Duration = TimeSpan.FromMilliseconds(activity.Duration),
                                                           Calories = activity.Calories
                                                         }).ToList();
    }


    /// <summary>
    /// A zero distance is estimated from the matching intensity level's Value times the duration in
    /// hours: a Value of 6 over 90 minutes gives 9. Kilometre distances are sent as they are;
    /// otherwise the value is multiplied by 100,000 and converted from centimetres to inches.
    /// </summary>
    public Task SetWorkout(TrackedActivity activity)
    {
      var distance = activity.DistanceTraveled;

      if (distance == 0)
      {
        var intencities = activity.Sport.IntensityLevels.Where(i => i.Name == activity.IntensityLevel);

        if (intencities.Any())
        {
          var intencity = intencities.First();
          distance = intencity.Value * activity.Duration.TotalHours;
        }
      }

      // A sport name that is not a number leaves sportId at 0.
      long.TryParse(activity.Sport.Name, out var sportId);

      return WrapRequest(async client => await client.LogActivityAsync(new ActivityLog
                                                                   {
                                                                     Calories   = activity.CaloriesBurned.GetValueOrDefault(),
                                                                     Date       = activity.Date.ToString(PFFitbitClient.FitbitDateFormatShort, System.Globalization.CultureInfo.InvariantCulture),
                                                                     Distance   = (float)(activity.DistanceTraveledUnit == ActivityModelExtension.DistanceUnit.Kilometers ? distance : Measurement.CentimetersToInches(distance*KilometersToCentimetersMultiplier)),
                                                                     Duration   = (long)activity.Duration.TotalMilliseconds,
                                                                     ActivityId = sportId,
                                                                     Name       = activity.Name
                                                                   }));
    }

    /// <summary>
    /// Reading and writing are both reported as possible exactly when a client exists.
    /// </summary>
    public Task<(bool GetAccess, bool SetAccess)> GetSyncWorkoutStates()
    {
      return Task.FromResult((IsAvailable, IsAvailable));
    }

    /// <summary>
    /// Drops only the client; the cached token remains.
    /// </summary>
    public void CloseAccess()
    {
      fitbitClient = null;
    }

    #endregion
  }
}
