// Stands in for the GALDALIN mobile API: serves MobileService's calls at the routes of MobileServiceRoutes,
// with the same DTO classes, each doing its work on the Store. The caller is known from its bearer token
// (a member's token for the api/v1/members/me calls; any token signed here, e.g. client credentials, for clubs and
// settings). Account lookup, migration and creation take no token: the app calls them before sign-in, without one.
using System.Collections.ObjectModel;
using System.Security.Claims;
using LORVINOR.APIProxy.GALDALIN;
using APIError = LORVINOR.Models.DTO.GALDALIN.APIError;
using ErrorResponse = LORVINOR.Models.DTO.GALDALIN.ErrorResponse;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Newtonsoft.Json;

namespace LORVINOR.Server;

public static partial class MobileApi
{
    static readonly string[] CommonPasswords = { "password", "password1", "12345678", "123456789", "qwertyuiop", "iloveyou", "letmein1", "welcome1" };

    public static void Map(WebApplication app)
    {
        var any = app.MapGroup("/").AddEndpointFilter(async (context, next) =>
            Principal(context.HttpContext) == null ? Error(401, "UNAUTHORIZED", "A valid bearer token is required.") : await next(context));
        var member = app.MapGroup("/").AddEndpointFilter(async (context, next) =>
            Caller(context.HttpContext) == null ? Error(401, "UNAUTHORIZED", "A member's bearer token is required.") : await next(context));

        member.MapGet(MobileServiceRoutes.GetUserDetails, (HttpContext ctx, Store store, string[] includePrograms) =>
        {
            lock (store) return Auth.Json(WithPrograms(store, Caller(ctx), includePrograms));
        });

        member.MapGet(MobileServiceRoutes.GetProfile, (HttpContext ctx, Store store) =>
        {
            lock (store)
            {
                var profile = Caller(ctx).Details.FitnessProfile;
                return profile == null ? Error(404, "NOT_FOUND", "The member has no fitness profile.") : Auth.Json(profile);
            }
        });
        member.MapPost(MobileServiceRoutes.CreateProfile, async (HttpContext ctx, Store store) =>
        {
            var profile = await Body<BffProfile>(ctx);
            if (profile == null) return Error(400, "BAD_REQUEST", "A profile is required.");
            lock (store)
            {
                var details = Caller(ctx).Details;
                if (details.FitnessProfile != null) return Error(409, "CONFLICT", "The member already has a fitness profile.");
                details.FitnessProfile = profile;
                return Auth.Json(profile, 201);
            }
        });
        member.MapPut(MobileServiceRoutes.UpdateProfile, async (HttpContext ctx, Store store) =>
        {
            var profile = await Body<BffProfile>(ctx);
            if (profile == null) return Error(400, "BAD_REQUEST", "A profile is required.");
            lock (store)
            {
                // The app sends only what a step changed (no height or weight from the goal step): what it leaves out stays.
                var stored = Caller(ctx).Details.FitnessProfile;
                if (stored == null) return Error(404, "NOT_FOUND", "The member has no fitness profile.");
                stored.Height = profile.Height ?? stored.Height;
                stored.Weight = profile.Weight ?? stored.Weight;
                stored.FitnessGoal = profile.FitnessGoal ?? stored.FitnessGoal;
                stored.ExperienceLevel = profile.ExperienceLevel ?? stored.ExperienceLevel;
                return Auth.Json(stored);
            }
        });

        // The home club is the one asked for (a black-card guest asks for their host's club), else the membership's.
        member.MapGet(MobileServiceRoutes.GetHomeClub, (HttpContext ctx, Store store, bool? includeOccupancy, string galdalinClubId = null) =>
        {
            lock (store)
            {
                var clubId = string.IsNullOrEmpty(galdalinClubId) ? Caller(ctx).Details.Memberships?.FirstOrDefault()?.GaldalinClubId : galdalinClubId;
                return ClubResult(store.FindClub(clubId), includeOccupancy);
            }
        });
        any.MapGet(MobileServiceRoutes.GetClubById, (Store store, string galdalinClubId, bool? includeOccupancy) =>
        {
            lock (store) return ClubResult(store.FindClub(galdalinClubId), includeOccupancy);
        });

        any.MapGet(MobileServiceRoutes.GetGlobalSettings, (Store store) =>
        {
            lock (store)
            {
                store.GlobalSettings.ServerTime = DateTime.UtcNow;
                return Auth.Json(store.GlobalSettings);
            }
        });

        app.MapPost(MobileServiceRoutes.GetAccountStatus, async (HttpContext ctx, Store store) =>
        {
            var request = await Body<BffAccountLookupRequest>(ctx);
            var account = store.FindByEmail(request?.Email);
            if (account == null) return Error(404, "NOT_FOUND", "No account for this email.");
            lock (store)
            {
                var code = account.Hash != null ? LookupCode.HAS_PASSWORD : account.NeedsMigration ? LookupCode.RESET_PASSWORD_TRIGGERED : LookupCode.NEEDS_PASSWORD;
                // A member still to migrate: the account is made (as MigrateAccount makes it) and the reset email sent; the member sets a password next.
                if (account.NeedsMigration)
                {
                    account.NeedsMigration = false;
                    store.RequestPasswordReset(account.Email, out _);
                }
                return Auth.Json(new BffAccountLookupResponse { Code = code, GivenName = account.GivenName });
            }
        });

        // A legacy member's sign-in account is made (without a password: the member sets one next).
        app.MapPost(MobileServiceRoutes.MigrateAccount, async (HttpContext ctx, Store store) =>
        {
            var request = await Body<AccountMigrationRequest>(ctx);
            var account = store.FindByEmail(request?.Email);
            if (account == null) return Error(404, "NOT_FOUND", "No member with this email to migrate.");
            lock (store)
            {
                if (!account.NeedsMigration) return Error(409, "CONFLICT", "The member is already migrated.");
                account.NeedsMigration = false;
                return Auth.Json(new AccountMigrationResponse { GaldalinUserId = account.Id });
            }
        });

        // Makes a new (non-member) account, or sets the password of a migrated account that has none.
        app.MapPost(MobileServiceRoutes.CreateAccount, async (HttpContext ctx, Store store) =>
        {
            var details = (await Body<BffAccountCreateRequest>(ctx))?.AccountDetails;
            var email = details?.Email?.Trim();
            string given = details?.PersonalInformation?.GivenName?.Trim(), family = details?.PersonalInformation?.FamilyName?.Trim();
            if (string.IsNullOrEmpty(email) || !email.Contains('@') || string.IsNullOrEmpty(details.Password))
                return Errors("An email and a password are required.");
            var existing = store.FindByEmail(email);
            if (string.IsNullOrEmpty(given)) given = existing?.GivenName;
            if (string.IsNullOrEmpty(family)) family = existing?.FamilyName;
            var names = email.Split('@')[0].Split('.', '_', '-', '+').Append(given).Append(family);
            if (details.Password.Length < 8) return Errors("PasswordStrengthError: at least 8 characters are required.");
            if (names.Any(n => n?.Length >= 3 && details.Password.Contains(n, StringComparison.OrdinalIgnoreCase)))
                return Errors("PasswordNoUserInfoError: the password contains user information.");
            if (CommonPasswords.Contains(details.Password.ToLowerInvariant())) return Errors("PasswordDictionaryError: the password is too common.");
            lock (store)
            {
                if (existing != null)
                {
                    if (existing.Hash != null || existing.NeedsMigration) return Error(409, "CONFLICT", "An account with this email already exists.");
                    existing.SetPassword(details.Password);
                    existing.Details.User.GivenName = given;
                    existing.Details.User.FamilyName = family;
                    return Auth.Json(new BffAccountCreatedResponse { Id = existing.Id }, 201);
                }
                var id = "u-" + (store.Accounts.Select(a => int.TryParse(a.Id.Substring(2), out var n) ? n : 0).DefaultIfEmpty(1000).Max() + 1);
                var account = new Account
                {
                    Details = new BffUserDetails
                    {
                        User = new BffUser { GaldalinUserId = id, Email = email, GivenName = given, FamilyName = family },
                        MemberStatus = BffUserDetailsMemberStatus.NO_MEMBERSHIPS,
                        Memberships = new ObservableCollection<BffMembership>(),
                        EnrolledMarketingPrograms = new ObservableCollection<MarketingProgramType>(),
                    }
                };
                account.SetPassword(details.Password);
                store.Accounts.Add(account);
                return Auth.Json(new BffAccountCreatedResponse { Id = id }, 201);
            }
        });

        MapJobs(app, any, member);
    }

    static IResult ClubResult(ClubRecord record, bool? includeOccupancy)
    {
        if (record == null) return Error(404, "NOT_FOUND", "No such club.");
        record.Club.OccupancyPercentage = includeOccupancy == true ? Store.Occupancy(record) : null;
        return Auth.Json(record.Club);
    }

    static ClaimsPrincipal Principal(HttpContext ctx)
    {
        if (!ctx.Items.ContainsKey("principal"))
            ctx.Items["principal"] = ctx.RequestServices.GetRequiredService<Tokens>().Validate(Auth.Bearer(ctx.Request), Tokens.Access);
        return ctx.Items["principal"] as ClaimsPrincipal;
    }

    /// <summary>The member whose token came with the call, or null.</summary>
    public static Account Caller(HttpContext ctx) => ctx.RequestServices.GetRequiredService<Store>().FindById(Principal(ctx)?.FindFirst("sub")?.Value);

    static async Task<T> Body<T>(HttpContext ctx) where T : class
    {
        using var reader = new StreamReader(ctx.Request.Body);
        try { return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync()); }
        catch (JsonException) { return null; }
    }

    static IResult Error(int status, string code, string message) => Auth.Json(new APIError { Code = code, Message = message }, status);

    static IResult Errors(string message) => Auth.Json(new ErrorResponse { Errors = new ObservableCollection<APIError> { new APIError { Message = message } } }, 400);
}
