// Stands in for Fitbit's Web API and its OAuth 2 sign-in, under /fitbit (where the Fitbit.NET stand-in's base addresses
// point): the authorize page (the Fitbit user of fitbit.json signs in and allows the app: the browser is sent back to the
// app's redirect address with a code), the token endpoint (code and refresh grants, the app's client id and secret),
// and the user's profile, activity list, activity log and weight log. State from fitbit.json, held in memory.
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LORVINOR.Server;

public class FitbitActivity
{
    public long LogId { get; set; }
    public long ActivityTypeId { get; set; }
    public string ActivityName { get; set; }
    public int Calories { get; set; }
    /// <summary>Milliseconds.</summary>
    public long Duration { get; set; }
    public float Distance { get; set; }
    public DateTimeOffset OriginalStartTime { get; set; }
}

public class FitbitUser
{
    public string EncodedId { get; set; }
    /// <summary>Centimetres and kilograms ("METRIC") or inches and pounds ("US").</summary>
    public double Height { get; set; }
    public string HeightUnit { get; set; }
    public double Weight { get; set; }
    public string WeightUnit { get; set; }
    public List<FitbitActivity> Activities { get; set; } = new List<FitbitActivity>();
    /// <summary>Weight logs: date (yyyy-MM-dd) and kilograms.</summary>
    public List<KeyValuePair<string, double>> WeightLogs { get; set; } = new List<KeyValuePair<string, double>>();
}

public class FitbitState
{
    /// <summary>Client id and secret of the apps registered with Fitbit.</summary>
    public Dictionary<string, string> Clients { get; set; } = new Dictionary<string, string>();
    public FitbitUser User { get; set; }
    public TimeSpan TokenLifetime { get; set; } = TimeSpan.FromHours(8);
    [JsonIgnore] public Dictionary<string, (string ClientId, string RedirectUri)> Codes = new Dictionary<string, (string, string)>();
    [JsonIgnore] public Dictionary<string, DateTime> AccessTokens = new Dictionary<string, DateTime>();
    [JsonIgnore] public Dictionary<string, string> RefreshTokens = new Dictionary<string, string>();

    public static FitbitState Load(string path) =>
        File.Exists(path) ? JsonConvert.DeserializeObject<FitbitState>(File.ReadAllText(path)) : new FitbitState();
}

public static class Fitbit
{
    public static void Map(WebApplication app)
    {
        var state = FitbitState.Load(Path.Combine(AppContext.BaseDirectory, "fitbit.json"));
        var fitbit = app.MapGroup("/fitbit");

        // The authorize request's scope is never read, and neither is any state value. Fitbit, by
        // contrast, requires a scope and grants only what the user allows. The token response
        // further down always names the same fixed set of scopes, whatever was asked for.
        fitbit.MapGet("/oauth2/authorize", (string response_type, string client_id, string redirect_uri) =>
        {
            lock (state)
            {
                if (response_type != "code" || client_id == null || !state.Clients.ContainsKey(client_id) || string.IsNullOrEmpty(redirect_uri) || state.User == null)
                    return Results.Content("<h1>Fitbit</h1><p>The app's sign-in request is not valid.</p>", "text/html", Encoding.UTF8, 400);
                var code = NewToken();
                state.Codes[code] = (client_id, redirect_uri);
                // The redirect carries only the code. A state parameter sent with the request is
                // not passed back, whereas Fitbit returns it as OAuth 2 requires.
                return Results.Redirect(redirect_uri + (redirect_uri.Contains('?') ? "&" : "?") + "code=" + code);
            }
        });

        fitbit.MapPost("/oauth2/token", async (HttpContext ctx) =>
        {
            var form = await ctx.Request.ReadFormAsync();
            lock (state)
            {
                var client = BasicClient(ctx.Request, state);
                if (client == null) return FitbitErrors(401, "invalid_client", "Invalid authorization header format.");
                string refreshed = null;
                switch ((string)form["grant_type"])
                {
                    case "authorization_code":
                        if (!state.Codes.Remove(form["code"], out var grant) || grant.ClientId != client || grant.RedirectUri != form["redirect_uri"])
                            return FitbitErrors(400, "invalid_grant", "Authorization code invalid: " + form["code"]);
                        break;
                    case "refresh_token":
                        if (!state.RefreshTokens.Remove(form["refresh_token"], out refreshed))
                            return FitbitErrors(400, "invalid_grant", "Refresh token invalid: " + form["refresh_token"]);
                        state.AccessTokens.Remove(refreshed);
                        break;
                    default:
                        return FitbitErrors(400, "unsupported_grant_type", "The grant type is not supported.");
                }
                var access = NewToken();
                var refresh = NewToken();
                state.AccessTokens[access] = DateTime.UtcNow + state.TokenLifetime;
                state.RefreshTokens[refresh] = access;
                return Auth.Json(new Dictionary<string, object>
                {
                    ["access_token"] = access, ["token_type"] = "Bearer", ["expires_in"] = (int)state.TokenLifetime.TotalSeconds,
                    ["refresh_token"] = refresh, ["user_id"] = state.User.EncodedId, ["scope"] = "profile activity weight heartrate"
                });
            }
        });

        fitbit.MapGet("/1/user/-/profile.json", (HttpContext ctx) => WithToken(ctx, state, user => Auth.Json(new
        {
            user = new { encodedId = user.EncodedId, height = user.Height, heightUnit = user.HeightUnit, weight = user.Weight, weightUnit = user.WeightUnit }
        })));

        // Ascending from afterDate (the phone's local time), a page of `limit` from `offset`; `next` names the following page.
        fitbit.MapGet("/1/user/-/activities/list.json", (HttpContext ctx, DateTime afterDate, int? limit, int? offset) => WithToken(ctx, state, user =>
        {
            var after = user.Activities.Where(a => a.OriginalStartTime.LocalDateTime > afterDate).OrderBy(a => a.OriginalStartTime).ToList();
            var size = Math.Clamp(limit ?? 20, 1, 100);
            var from = Math.Max(offset ?? 0, 0);
            var next = from + size < after.Count
                ? $"https://api.fitbit.com/1/user/-/activities/list.json?afterDate={afterDate:yyyy-MM-ddTHH:mm:ss}&sort=asc&limit={size}&offset={from + size}"
                : "";
            return Auth.Json(new { activities = after.Skip(from).Take(size), pagination = new { next } });
        }));

        fitbit.MapPost("/1/user/-/activities.json", async (HttpContext ctx) =>
        {
            var form = await ctx.Request.ReadFormAsync();
            return WithToken(ctx, state, user =>
            {
                if (!long.TryParse(form["durationMillis"], out var duration) || duration <= 0 || !DateTime.TryParse(form["date"], out var date))
                    return FitbitErrors(400, "validation", "A date and a duration are required.");
                // Any startTime field in the form is ignored, and the log's time of day is the
                // server's clock at the moment of the call. Fitbit instead requires startTime and
                // logs the activity at that time.
                var logged = new FitbitActivity
                {
                    LogId = user.Activities.Select(a => a.LogId).DefaultIfEmpty(1000).Max() + 1,
                    ActivityTypeId = long.TryParse(form["activityId"], out var type) ? type : 0,
                    ActivityName = form["activityName"],
                    Calories = int.TryParse(form["manualCalories"], out var calories) ? calories : 0,
                    Duration = duration,
                    Distance = float.TryParse(form["distance"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var distance) ? distance : 0,
                    OriginalStartTime = new DateTimeOffset(date.Date.Add(DateTime.Now.TimeOfDay)),
                };
                user.Activities.Add(logged);
                return Auth.Json(new { activityLog = new { activityId = logged.ActivityTypeId, name = logged.ActivityName, calories = logged.Calories, date = form["date"].ToString(), duration = logged.Duration, distance = logged.Distance } }, 201);
            });
        });

        // The weight (kilograms) of the day; it becomes the profile's weight.
        fitbit.MapPost("/1/user/-/body/log/weight.json", async (HttpContext ctx) =>
        {
            var form = await ctx.Request.ReadFormAsync();
            return WithToken(ctx, state, user =>
            {
                if (!double.TryParse(form["weight"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var kilograms) || kilograms <= 0 || !DateTime.TryParse(form["date"], out _))
                    return FitbitErrors(400, "validation", "A date and a weight are required.");
                user.WeightLogs.Add(new KeyValuePair<string, double>(form["date"], kilograms));
                user.Weight = user.WeightUnit == "US" ? Math.Round(kilograms * 2.20462262, 1) : kilograms;
                return Auth.Json(new { weightLog = new { date = form["date"].ToString(), weight = kilograms } }, 201);
            });
        });
    }

    /// <summary>Runs the call for the Fitbit user when the bearer token is one this stand-in issued and still fresh.</summary>
    static IResult WithToken(HttpContext ctx, FitbitState state, Func<FitbitUser, IResult> call)
    {
        var token = Auth.Bearer(ctx.Request);
        lock (state)
        {
            if (token == null || !state.AccessTokens.TryGetValue(token, out var expires))
                return FitbitErrors(401, "invalid_token", "Access token invalid: " + token);
            if (expires <= DateTime.UtcNow)
                return FitbitErrors(401, "expired_token", "Access token expired: " + token);
            return call(state.User);
        }
    }

    static string BasicClient(HttpRequest request, FitbitState state)
    {
        var header = request.Headers.Authorization.ToString();
        if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
        try
        {
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(':', 2);
            return pair.Length == 2 && state.Clients.TryGetValue(pair[0], out var secret) && secret == pair[1] ? pair[0] : null;
        }
        catch (FormatException) { return null; }
    }

    static IResult FitbitErrors(int status, string type, string message) =>
        Auth.Json(new { errors = new[] { new { errorType = type, message } }, success = false }, status);

    static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();
}
