// Stands in for the Auth0 sign-in service (a plain stand-in): /oauth/token for the password, refresh_token,
// client_credentials and authorization_code grants, the hosted login page (/authorize), password reset,
// /userinfo, /v2/logout, OpenID discovery and its keys. Accounts are the seed's members.
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;

namespace LORVINOR.Server;

public static class Auth
{
    const string WrongCredentials = "Wrong email or password.";

    public static void Map(WebApplication app)
    {
        app.MapGet("/.well-known/openid-configuration", (HttpContext ctx) =>
        {
            var issuer = Issuer(ctx);
            return Json(new Dictionary<string, object>
            {
                ["issuer"] = issuer,
                ["authorization_endpoint"] = issuer + "authorize",
                ["token_endpoint"] = issuer + "oauth/token",
                ["userinfo_endpoint"] = issuer + "userinfo",
                ["jwks_uri"] = issuer + ".well-known/jwks.json",
                ["end_session_endpoint"] = issuer + "v2/logout",
                ["response_types_supported"] = new[] { "code" },
                ["subject_types_supported"] = new[] { "public" },
                ["id_token_signing_alg_values_supported"] = new[] { "RS256" },
                ["code_challenge_methods_supported"] = new[] { "S256", "plain" },
                ["grant_types_supported"] = new[] { "authorization_code", "refresh_token", "password", "client_credentials" },
                ["scopes_supported"] = new[] { "openid", "profile", "email", "offline_access" },
            });
        });
        app.MapGet("/.well-known/jwks.json", (Tokens tokens) => Json(tokens.Jwks()));

        app.MapPost("/oauth/token", async (HttpContext ctx, Store store, Tokens tokens) =>
        {
            var p = await ReadParams(ctx.Request);
            ReadBasicClient(ctx.Request, p);
            var grant = p.GetValueOrDefault("grant_type");
            switch (grant)
            {
                case "password":
                {
                    if (string.IsNullOrEmpty(p.GetValueOrDefault("username")) || string.IsNullOrEmpty(p.GetValueOrDefault("password")))
                        return Error(400, "invalid_request", "Missing required parameter: " + (string.IsNullOrEmpty(p.GetValueOrDefault("username")) ? "username" : "password"));
                    // No client is checked for this grant. Auth0 also requires a known client_id
                    // whose application has the password grant enabled.
                    var account = store.SignIn(p["username"], p["password"]);
                    if (account == null) return Error(403, "invalid_grant", WrongCredentials);
                    return Json(TokenResponse(ctx, tokens, account, p.GetValueOrDefault("client_id"), p.GetValueOrDefault("scope"), p.GetValueOrDefault("audience"), null, true));
                }
                case "refresh_token":
                {
                    var principal = tokens.Validate(p.GetValueOrDefault("refresh_token"), Tokens.Refresh);
                    var account = principal == null ? null : store.FindById(principal.FindFirst("sub")?.Value);
                    if (account == null) return Error(403, "invalid_grant", "Unknown or invalid refresh token.");
                    // As Auth0 without rotation: a new access token, the refresh token stays the same.
                    return Json(TokenResponse(ctx, tokens, account, principal.FindFirst("azp")?.Value, principal.FindFirst("scope")?.Value, principal.FindFirst("aud")?.Value, null, false));
                }
                case "client_credentials":
                {
                    var clientId = p.GetValueOrDefault("client_id");
                    var secret = app.Configuration["Auth:ClientCredentialSecret"];
                    // When Auth:ClientCredentialSecret is unset, any non-empty client_id and
                    // client_secret pass. When it is set, that one secret serves every client_id.
                    // Auth0 checks the secret registered for the client that is named.
                    if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(p.GetValueOrDefault("client_secret")) || (!string.IsNullOrEmpty(secret) && secret != p["client_secret"]))
                        return Error(401, "access_denied", "Unauthorized");
                    var audience = p.GetValueOrDefault("audience");
                    var claims = new[] { new Claim("sub", clientId + "@clients"), new Claim("azp", clientId), new Claim("gty", "client-credentials") };
                    return Json(new Dictionary<string, object>
                    {
                        ["access_token"] = tokens.Issue(Tokens.Access, Issuer(ctx), audience, tokens.AccessLifetime, claims),
                        ["expires_in"] = (int)tokens.AccessLifetime.TotalSeconds,
                        ["token_type"] = "Bearer",
                    });
                }
                case "authorization_code":
                {
                    var code = tokens.TakeCode(p.GetValueOrDefault("code"));
                    if (code == null || code.ClientId != p.GetValueOrDefault("client_id") || code.RedirectUri != p.GetValueOrDefault("redirect_uri"))
                        return Error(403, "invalid_grant", "Invalid authorization code");
                    if (!PkceMatches(code, p.GetValueOrDefault("code_verifier")))
                        return Error(403, "invalid_grant", "Failed to verify code verifier");
                    var account = store.FindById(code.AccountId);
                    if (account == null) return Error(403, "invalid_grant", "Invalid authorization code");
                    return Json(TokenResponse(ctx, tokens, account, code.ClientId, code.Scope, code.Audience, code.Nonce, true));
                }
                default:
                    return Error(403, "unsupported_grant_type", "Unsupported grant type: " + grant);
            }
        });

        // The hosted login page: a form that posts the credentials back here; success redirects to the app with a code.
        app.MapGet("/authorize", (HttpContext ctx) =>
        {
            var q = ctx.Request.Query;
            // Only the presence of these parameters is checked. Auth0 also rejects a client_id
            // that is not registered and a redirect_uri that is not among that application's
            // allowed callback URLs.
            if (q["response_type"] != "code" || string.IsNullOrEmpty(q["client_id"]) || string.IsNullOrEmpty(q["redirect_uri"]))
                return Error(400, "invalid_request", "response_type=code, client_id and redirect_uri are required");
            return LoginPage(ctx, null, null);
        });
        app.MapPost("/authorize", async (HttpContext ctx, Store store, Tokens tokens) =>
        {
            var q = ctx.Request.Query;
            var form = await ctx.Request.ReadFormAsync();
            string email = form["username"], password = form["password"], redirect = q["redirect_uri"];
            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(password))
                return LoginPage(ctx, email, "Please enter your email and password.");
            if (store.NeedsMigration(email))
                return Results.Redirect(AddQuery(redirect, ("error", "access_denied"), ("userAuthFailure", email), ("state", q["state"])));
            var account = store.SignIn(email, password);
            if (account == null) return LoginPage(ctx, email, WrongCredentials);
            var code = tokens.NewCode(new Tokens.CodeGrant(account.Id, q["client_id"], redirect, q["scope"], q["audience"], q["nonce"],
                q["code_challenge"], q["code_challenge_method"], DateTime.UtcNow.AddMinutes(5)));
            return Results.Redirect(AddQuery(redirect, ("code", code), ("state", q["state"])));
        });

        app.MapPost("/dbconnections/change_password", async (HttpContext ctx, Store store) =>
        {
            var p = await ReadParams(ctx.Request);
            var email = p.GetValueOrDefault("email");
            if (string.IsNullOrWhiteSpace(email)) return Error(400, "bad.email", "email is required");
            if (!System.Net.Mail.MailAddress.TryCreate(email.Trim(), out var address) || address.Address != email.Trim())
                return Error(400, "invalid_request", "email has an invalid format");
            if (!store.RequestPasswordReset(email, out var limited) && limited) return Error(429, "too_many_requests", "Too many requests");
            // As Auth0: the same answer whether or not the email is known.
            return Results.Text("We've just sent you an email to reset your password.");
        });

        app.MapGet("/userinfo", (HttpContext ctx, Store store, Tokens tokens) =>
        {
            var principal = tokens.Validate(Bearer(ctx.Request), Tokens.Access);
            var account = principal == null ? null : store.FindById(principal.FindFirst("sub")?.Value);
            if (account == null) return Results.Text("Unauthorized", statusCode: 401);
            return Json(UserClaims(account).ToDictionary(c => c.Type, c => (object)c.Value));
        });

        app.MapGet("/v2/logout", (HttpContext ctx) =>
        {
            string returnTo = ctx.Request.Query["returnTo"];
            // Any returnTo is followed as given. Auth0 redirects only to URLs in the allowed
            // logout URLs list and shows an error otherwise.
            return string.IsNullOrEmpty(returnTo) ? Results.Text("OK") : Results.Redirect(returnTo);
        });
    }

    static Dictionary<string, object> TokenResponse(HttpContext ctx, Tokens tokens, Account account, string clientId, string scope, string audience, string nonce, bool withRefresh)
    {
        var issuer = Issuer(ctx);
        var scopes = (scope ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var sub = new Claim("sub", account.Id);
        var access = new List<Claim> { sub, new Claim("email", account.Email), new Claim("scope", scope ?? "") };
        if (!string.IsNullOrEmpty(clientId)) access.Add(new Claim("azp", clientId));
        var result = new Dictionary<string, object>
        {
            ["access_token"] = tokens.Issue(Tokens.Access, issuer, string.IsNullOrEmpty(audience) ? clientId : audience, tokens.AccessLifetime, access),
            ["expires_in"] = (int)tokens.AccessLifetime.TotalSeconds,
            ["token_type"] = "Bearer",
            ["scope"] = scope ?? "",
        };
        if (scopes.Contains("openid"))
        {
            var id = UserClaims(account).Where(c => c.Type != "sub").Prepend(sub).ToList();
            if (!string.IsNullOrEmpty(nonce)) id.Add(new Claim("nonce", nonce));
            result["id_token"] = tokens.Issue(Tokens.Id, issuer, clientId, tokens.AccessLifetime, id);
        }
        if (withRefresh && scopes.Contains("offline_access"))
        {
            result["refresh_token"] = tokens.Issue(Tokens.Refresh, issuer, audience, tokens.RefreshLifetime,
                new[] { sub, new Claim("azp", clientId ?? ""), new Claim("scope", scope ?? "") });
        }
        return result;
    }

    /// <summary>
    /// Here email_verified is always "true", whereas Auth0 reports whether the account's email has
    /// actually been verified.
    /// </summary>
    static IEnumerable<Claim> UserClaims(Account account) => new[]
    {
        new Claim("sub", account.Id), new Claim("email", account.Email), new Claim("email_verified", "true", ClaimValueTypes.Boolean),
        new Claim("given_name", account.GivenName ?? ""), new Claim("family_name", account.FamilyName ?? ""),
        new Claim("name", $"{account.GivenName} {account.FamilyName}".Trim()),
    };

    static bool PkceMatches(Tokens.CodeGrant code, string verifier)
    {
        if (string.IsNullOrEmpty(code.Challenge)) return true;
        if (string.IsNullOrEmpty(verifier)) return false;
        var expected = code.ChallengeMethod == "S256" ? Base64UrlEncoder.Encode(SHA256.HashData(Encoding.ASCII.GetBytes(verifier))) : verifier;
        return expected == code.Challenge;
    }

    static IResult LoginPage(HttpContext ctx, string email, string error)
    {
        var h = HtmlEncoder.Default;
        var html = $"<!DOCTYPE html><html><head><title>Log in</title></head><body><h1>Log in</h1>"
            + (error == null ? "" : $"<p class=\"error\">{h.Encode(error)}</p>")
            + $"<form method=\"post\" action=\"/authorize{h.Encode(ctx.Request.QueryString.Value ?? "")}\">"
            + $"<label>Email <input type=\"email\" name=\"username\" value=\"{h.Encode(email ?? "")}\"></label>"
            + "<label>Password <input type=\"password\" name=\"password\"></label>"
            + "<button type=\"submit\">Continue</button></form></body></html>";
        return Results.Content(html, "text/html");
    }

    static string AddQuery(string url, params (string key, string value)[] values)
    {
        var pairs = values.Where(v => !string.IsNullOrEmpty(v.value)).Select(v => Uri.EscapeDataString(v.key) + "=" + Uri.EscapeDataString(v.value));
        return url + (url.Contains('?') ? "&" : "?") + string.Join("&", pairs);
    }

    public static string Issuer(HttpContext ctx) => $"{ctx.Request.Scheme}://{ctx.Request.Host}/";

    public static string Bearer(HttpRequest request)
    {
        string header = request.Headers.Authorization;
        return header != null && header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
    }

    static void ReadBasicClient(HttpRequest request, Dictionary<string, string> p)
    {
        string header = request.Headers.Authorization;
        if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return;
        var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(':', 2);
        p.TryAdd("client_id", Uri.UnescapeDataString(pair[0]));
        if (pair.Length > 1) p.TryAdd("client_secret", Uri.UnescapeDataString(pair[1]));
    }

    static async Task<Dictionary<string, string>> ReadParams(HttpRequest request)
    {
        if (request.HasFormContentType)
            return (await request.ReadFormAsync()).ToDictionary(f => f.Key, f => f.Value.ToString());
        using var reader = new StreamReader(request.Body);
        var text = await reader.ReadToEndAsync();
        return string.IsNullOrWhiteSpace(text) ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(text);
    }

    public static IResult Json(object value, int status = 200) =>
        Results.Content(JsonConvert.SerializeObject(value), "application/json", Encoding.UTF8, status);

    static IResult Error(int status, string error, string description) =>
        Json(new Dictionary<string, string> { ["error"] = error, ["error_description"] = description }, status);
}
