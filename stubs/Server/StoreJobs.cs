// The backend replacement's state for the job calls (see Store.cs): check-ins, payments, activities, guests,
// billing, agreements, referrals, club classes, offers, workouts, places. Loaded from seed.json (and places.json
// beside it) in the DTOs' own JSON form, changed by the calls under the store's lock.
using System.Security.Cryptography;
using System.Text;
using LORVINOR.Models.DTO.GALDALIN.CdeService;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Newtonsoft.Json;

namespace LORVINOR.Server;

public class CheckinRecord
{
    public DateTime DateTime { get; set; }
    public string ClubId { get; set; }
}

public class GuestRecord
{
    public string UserId { get; set; }
    public string GivenName { get; set; }
    public string FamilyName { get; set; }
    /// <summary>The guest pass barcode, set when the host unlocks the guest for the day.</summary>
    public string Barcode { get; set; }
    public DateTime? UnlockedOn { get; set; }
    public bool UnlockedToday => UnlockedOn?.Date == DateTime.UtcNow.Date && Barcode != null;
}

/// <summary>A weekly class at a club; each week gives one session with its own id (template id + date).</summary>
public class ClassTemplate
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Location { get; set; }
    /// <summary>0 = Sunday ... 6 = Saturday, in the club's local time.</summary>
    public int DayOfWeek { get; set; }
    public string Start { get; set; }
    public int Minutes { get; set; }
    public int Max { get; set; }
    /// <summary>Places already taken by members who book at the desk.</summary>
    public int Booked { get; set; }
}

public class OfferRecord
{
    public List<string> ClubIds { get; set; } = new List<string>();
    public BffMultipleOffer Offer { get; set; }
    /// <summary>A bundle offered only as an upgrade (the upgradable offers), not on the join lists.</summary>
    public bool UpgradeOnly { get; set; }
}

/// <summary>A membership known to the club system that no app account holds yet (linking takes it).</summary>
public class UnlinkedMembership
{
    public BffMembership Membership { get; set; }
    public string ZipCode { get; set; }
    public DateTime BirthDate { get; set; }
}

/// <summary>A place the geocoding stand-in knows (places.json).</summary>
public class Place
{
    public string Name { get; set; }
    public string Type { get; set; }
    public string Region { get; set; }
    public string Country { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}

public partial class Account
{
    public List<CheckinRecord> Checkins { get; set; } = new List<CheckinRecord>();
    public List<PaymentHistoryItem> Payments { get; set; } = new List<PaymentHistoryItem>();
    public List<BffActivity> Activities { get; set; } = new List<BffActivity>();
    public List<GuestRecord> Guests { get; set; } = new List<GuestRecord>();
    public BillingInfoDetails Billing { get; set; }
    public AgreementInformation Agreement { get; set; }
    public UserReferrals Referrals { get; set; }
    public List<BffReferredUser> ReferredUsers { get; set; } = new List<BffReferredUser>();
    /// <summary>Why the club system refuses an upgrade for this member, or null when it allows one.</summary>
    public string UpgradeIneligibleReason { get; set; }

    [JsonIgnore] public BffMembership Membership => Details.Memberships?.FirstOrDefault();
}

public partial class ClubRecord
{
    public List<ClassTemplate> Classes { get; set; } = new List<ClassTemplate>();
}

public partial class Store
{
    public List<OfferRecord> Offers { get; set; } = new List<OfferRecord>();
    public List<BffRoutine> Workouts { get; set; } = new List<BffRoutine>();
    public List<BffWorkoutCollection> Collections { get; set; } = new List<BffWorkoutCollection>();
    /// <summary>The named groups beside the free workouts (INFORMATIONAL: the machines' get-to-know workouts, PREMIUM).</summary>
    public List<BffWorkoutContentGroup> ContentGroups { get; set; } = new List<BffWorkoutContentGroup>();
    public BffFeaturedRoutine FeaturedRoutine { get; set; }
    public List<BffSportWorkout> Sports { get; set; } = new List<BffSportWorkout>();
    public List<BffExercise> Exercises { get; set; } = new List<BffExercise>();
    public List<LiveStreamScheduleDto> LiveSchedule { get; set; } = new List<LiveStreamScheduleDto>();
    public List<SubscriptionConfiguration> Subscriptions { get; set; } = new List<SubscriptionConfiguration>();
    public List<string> PaymentMethods { get; set; } = new List<string>();
    public List<UnlinkedMembership> UnlinkedMemberships { get; set; } = new List<UnlinkedMembership>();
    /// <summary>Class session id -> membership ids enrolled through the app.</summary>
    public Dictionary<string, List<string>> Enrollments { get; set; } = new Dictionary<string, List<string>>();
    public List<SupportTicketRequest> Tickets { get; set; } = new List<SupportTicketRequest>();

    [JsonIgnore] public List<Place> Places = new List<Place>();
    /// <summary>The key billing data is encrypted to (made at start), its public half and that half's signature
    /// by the billing signing key whose public half the app holds as Environment BillingInfoKey.</summary>
    [JsonIgnore] public RSA BillingKey;
    [JsonIgnore] public string BillingPublicKey, BillingKeySignature;

    void LoadJobData(string dir)
    {
        var places = Path.Combine(dir, "places.json");
        if (System.IO.File.Exists(places)) Places = JsonConvert.DeserializeObject<List<Place>>(System.IO.File.ReadAllText(places));
        BillingKey = RSA.Create(2048);
        BillingPublicKey = Convert.ToBase64String(BillingKey.ExportSubjectPublicKeyInfo());
        var signingKey = Path.Combine(dir, "billing-signing-key.pem");
        if (System.IO.File.Exists(signingKey))
        {
            using var signer = RSA.Create();
            signer.ImportFromPem(System.IO.File.ReadAllText(signingKey));
            BillingKeySignature = Convert.ToBase64String(signer.SignData(Encoding.UTF8.GetBytes(BillingPublicKey), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }
    }

    /// <summary>Opens what EncryptionService.EncryptBillingData made: "rsaKey.nonce.cipher+tag", each base64.</summary>
    public string DecryptBilling(string encrypted)
    {
        var parts = encrypted?.Split('.');
        if (parts?.Length != 3) return null;
        try
        {
            var aesKey = BillingKey.Decrypt(Convert.FromBase64String(parts[0]), RSAEncryptionPadding.OaepSHA256);
            var nonce = Convert.FromBase64String(parts[1]);
            var sealedData = Convert.FromBase64String(parts[2]);
            var tagLength = AesGcm.TagByteSizes.MaxSize;
            if (sealedData.Length < tagLength) return null;
            var plain = new byte[sealedData.Length - tagLength];
            using (var aes = new AesGcm(aesKey, tagLength))
                aes.Decrypt(nonce, sealedData.AsSpan(0, plain.Length), sealedData.AsSpan(plain.Length), plain);
            return Encoding.UTF8.GetString(plain);
        }
        catch (Exception ex) when (ex is CryptographicException || ex is FormatException) { return null; }
    }

    public Account FindByMembership(string galdalinMembershipId)
    {
        lock (this) return Accounts.FirstOrDefault(a => a.Details.Memberships?.Any(m => m.GaldalinMembershipId == galdalinMembershipId) == true);
    }

    /// <summary>The class sessions of a club between two dates (inclusive), in the club's local time.</summary>
    public IEnumerable<(ClassTemplate Template, string SessionId, DateTime Start)> Sessions(ClubRecord club, DateTime from, DateTime to)
    {
        for (var day = from.Date; day <= to.Date; day = day.AddDays(1))
            foreach (var template in club.Classes.Where(c => c.DayOfWeek == (int)day.DayOfWeek))
                yield return (template, template.Id + "-" + day.ToString("yyyyMMdd"), day + TimeSpan.Parse(template.Start));
    }

    public static DateTime ToUtc(ClubRecord club, DateTime local)
    {
        try { return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(local, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById(club.Club.Timezone ?? "UTC")); }
        catch (TimeZoneNotFoundException) { return DateTime.SpecifyKind(local, DateTimeKind.Utc); }
    }

    /// <summary>Great-circle distance in miles.</summary>
    public static double Miles(double lat1, double lon1, double lat2, double lon2)
    {
        double rad(double d) => d * Math.PI / 180;
        var a = Math.Pow(Math.Sin(rad(lat2 - lat1) / 2), 2) + Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Pow(Math.Sin(rad(lon2 - lon1) / 2), 2);
        return 3958.8 * 2 * Math.Asin(Math.Min(1, Math.Sqrt(a)));
    }
}

/// <summary>Writes a small one-font PDF (several pages when the lines run over), the reports and documents the
/// app downloads.</summary>
public static class Pdf
{
    public static byte[] Make(string title, IEnumerable<string> lines)
    {
        const int perPage = 48;
        var all = new[] { title, "" }.Concat(lines).ToList();
        var pages = Enumerable.Range(0, Math.Max(1, (all.Count + perPage - 1) / perPage)).Select(i => all.Skip(i * perPage).Take(perPage).ToList()).ToList();
        var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
        var kids = new List<string>();
        foreach (var page in pages)
        {
            var text = new StringBuilder("BT /F1 11 Tf 14 TL 50 800 Td\n");
            foreach (var line in page) text.Append('(').Append(Escape(line)).Append(") Tj T*\n");
            text.Append("ET");
            objects.Add($"<< /Length {Encoding.Latin1.GetByteCount(text.ToString())} >>\nstream\n{text}\nendstream");
            objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count} 0 R >>");
            kids.Add($"{objects.Count} 0 R");
        }
        objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {kids.Count} >>";
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (var i = 0; i < objects.Count; i++)
        {
            offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
        pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
        foreach (var offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
        pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.Latin1.GetBytes(pdf.ToString());
    }

    static string Escape(string line) => new string((line ?? "").Select(c => c > 255 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
}
