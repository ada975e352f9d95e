// The backend replacement's state: loaded at start from seed.json (in the DTOs' own JSON form), held in
// memory and changed by the calls. Every read and change of the state runs under the store's lock.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LORVINOR.Server;

public partial class Account
{
    /// <summary>Plain in the seed file; replaced by a salted hash on load.</summary>
    public string Password { get; set; }
    /// <summary>A legacy member whose sign-in account is not made yet: sign-in fails until migrated.</summary>
    public bool NeedsMigration { get; set; }
    /// <summary>The member as GetUserDetails gives it: user, memberships, status, fitness profile.</summary>
    public BffUserDetails Details { get; set; }
    [JsonIgnore] public byte[] Salt, Hash;
    [JsonIgnore] public DateTime? ResetRequested;

    public string Id => Details.User.GaldalinUserId;
    public string Email => Details.User.Email;
    public string GivenName => Details.User.GivenName;
    public string FamilyName => Details.User.FamilyName;

    public void SetPassword(string password)
    {
        Salt = RandomNumberGenerator.GetBytes(16);
        Hash = HashOf(password, Salt);
        Password = null;
    }

    public bool PasswordMatches(string password) => Hash != null && password != null && CryptographicOperations.FixedTimeEquals(Hash, HashOf(password, Salt));

    static byte[] HashOf(string password, byte[] salt) => Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, 10000, HashAlgorithmName.SHA256, 32);
}

public partial class ClubRecord
{
    public int MaxCapacity { get; set; }
    /// <summary>Usual visitors present at each hour of the day (0-23), the club's crowd figures.</summary>
    public int[] VisitsByHour { get; set; }
    public BffExtendedClub Club { get; set; }
}

public partial class Store
{
    public List<Account> Accounts { get; set; } = new List<Account>();
    public List<ClubRecord> Clubs { get; set; } = new List<ClubRecord>();
    public AppGlobalSettings GlobalSettings { get; set; } = new AppGlobalSettings();

    /// <summary>Loads seed.json with its dates moved from its seedDay to today: a date at midnight on the 1st of a
    /// month (dues, billing and agreement dates) by whole months, so it stays on the 1st and this month keeps its
    /// dues; any other by days, keeping its time of day. Birth dates and the holiday calendar stay as written.</summary>
    public static Store Load(string path)
    {
        var seed = JsonConvert.DeserializeObject<JObject>(System.IO.File.ReadAllText(path), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        var seedDay = DateTime.ParseExact((string)seed["seedDay"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
        var days = (DateTime.Today - seedDay).Days;
        var months = (DateTime.Today.Year - seedDay.Year) * 12 + DateTime.Today.Month - seedDay.Month;
        foreach (var value in seed.Descendants().OfType<JValue>().Where(v => v.Value is string text && Regex.IsMatch(text, @"^\d{4}-\d{2}-\d{2}(T|$)") && !v.Path.Contains("holidayHours") && !v.Path.EndsWith("birthDate")))
        {
            var text = (string)value.Value;
            var date = DateTime.ParseExact(text[..10], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            var moved = date.Day == 1 && (text.Length == 10 || text[10..].StartsWith("T00:00:00")) ? date.AddMonths(months) : date.AddDays(days);
            value.Value = moved.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + text[10..];
        }
        var store = JsonConvert.DeserializeObject<Store>(seed.ToString());
        foreach (var account in store.Accounts.Where(a => a.Password != null)) account.SetPassword(account.Password);
        store.LoadJobData(Path.GetDirectoryName(path));
        return store;
    }

    public Account FindById(string id)
    {
        lock (this) return id == null ? null : Accounts.FirstOrDefault(a => a.Id == id);
    }

    public Account FindByEmail(string email)
    {
        lock (this) return string.IsNullOrWhiteSpace(email) ? null : Accounts.FirstOrDefault(a => string.Equals(a.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    public ClubRecord FindClub(string galdalinClubId)
    {
        lock (this) return Clubs.FirstOrDefault(c => c.Club.GaldalinClubId == galdalinClubId);
    }

    public Account SignIn(string email, string password)
    {
        var account = FindByEmail(email);
        lock (this) return account != null && !account.NeedsMigration && account.PasswordMatches(password) ? account : null;
    }

    public bool NeedsMigration(string email) => FindByEmail(email)?.NeedsMigration == true;

    /// <summary>Records a reset request ("the email is sent"); a second one within 30 seconds is rate limited.</summary>
    public bool RequestPasswordReset(string email, out bool limited)
    {
        var account = FindByEmail(email);
        lock (this)
        {
            limited = account?.ResetRequested > DateTime.UtcNow.AddSeconds(-30);
            if (account == null || limited) return false;
            account.ResetRequested = DateTime.UtcNow;
            return true;
        }
    }

    /// <summary>The share of the club's capacity in use now: the usual visitors at the club's local hour.</summary>
    public static int Occupancy(ClubRecord record)
    {
        var now = DateTime.UtcNow;
        try { now = TimeZoneInfo.ConvertTimeFromUtc(now, TimeZoneInfo.FindSystemTimeZoneById(record.Club.Timezone ?? "UTC")); }
        catch (TimeZoneNotFoundException) { }
        var visits = record.VisitsByHour?.Length == 24 ? record.VisitsByHour[now.Hour] : 0;
        return record.MaxCapacity <= 0 ? 0 : Math.Min(100, visits * 100 / record.MaxCapacity);
    }
}
