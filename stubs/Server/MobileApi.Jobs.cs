// The GALDALIN calls of the app's jobs (clubs and classes, support, dashboard and activities, black-card guests,
// account, wearables, workouts, billing, agreements, check-ins, linking, offers, upgrades, referrals), at the
// routes of MobileServiceRoutes with the same DTO classes, each doing its work on the Store (see MobileApi.cs).
using System.Collections.ObjectModel;
using System.Globalization;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using LORVINOR.Models.DTO.GALDALIN.CdeService;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Newtonsoft.Json;
using ActivityHistoryForDashboard = LORVINOR.Models.ActivityHistoryForDashboard;

namespace LORVINOR.Server;

public static partial class MobileApi
{
    static readonly CrowdHistoryItemWeekDay[] WeekDays = { CrowdHistoryItemWeekDay.SUNDAY, CrowdHistoryItemWeekDay.MONDAY, CrowdHistoryItemWeekDay.TUESDAY, CrowdHistoryItemWeekDay.WEDNESDAY, CrowdHistoryItemWeekDay.THURSDAY, CrowdHistoryItemWeekDay.FRIDAY, CrowdHistoryItemWeekDay.SATURDAY };
    /// <summary>How busy each weekday is against the club's usual hourly figures (Sunday first).</summary>
    static readonly double[] WeekDayShare = { 0.6, 1.1, 1.05, 1.0, 1.0, 0.9, 0.75 };

    static void MapJobs(WebApplication app, RouteGroupBuilder any, RouteGroupBuilder member)
    {
        MapClubs(app, any, member);
        MapDashboard(member);
        MapAccount(member);
        MapWorkouts(any, member);
        MapBilling(any, member);
        MapMembership(app, any, member);
    }

    // ---- clubs, capacity, classes, support, geocoding ----

    static void MapClubs(WebApplication app, RouteGroupBuilder any, RouteGroupBuilder member)
    {
        // Near a point (the device's, or the geocoded place the search text names): the clubs within 100 miles,
        // nearest first; with a search text alone: the clubs whose name, city, state or ZIP holds it.
        any.MapGet(MobileServiceRoutes.GetClubs, (Store store, string lat, string @long, string searchQuery) =>
        {
            bool hasPoint = double.TryParse(lat, NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                & double.TryParse(@long, NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude);
            lock (store)
            {
                var found = store.Clubs.Select(c => (Club: c.Club, Miles: hasPoint ? Store.Miles(latitude, longitude, Num(c.Club.Location?.Latitude), Num(c.Club.Location?.Longitude)) : 0));
                if (hasPoint) found = found.Where(f => f.Miles <= 100);
                else if (!string.IsNullOrWhiteSpace(searchQuery))
                {
                    var q = searchQuery.Trim();
                    var address = (Func<BffExtendedClub, string[]>)(c => new[] { c.Name, c.Location?.Address?.City, c.Location?.Address?.StateCode, c.Location?.Address?.PostalCode });
                    found = found.Where(f => address(f.Club).Any(s => s?.Contains(q, StringComparison.OrdinalIgnoreCase) == true));
                }
                var clubs = found.OrderBy(f => f.Miles).Select(f => Copy<BffBaseClub>(f.Club));
                return Auth.Json(new BffClubs { Clubs = new ObservableCollection<BffBaseClub>(clubs) });
            }
        });

        // The club's usual visitors for each weekday and hour, from its hourly figures and the weekday's share.
        any.MapGet(MobileServiceRoutes.GetClubCapacityHistory, (Store store, string galdalinClubId) =>
        {
            var club = store.FindClub(galdalinClubId);
            if (club == null) return Error(404, "NOT_FOUND", "No such club.");
            lock (store)
            {
                var history = Enumerable.Range(0, 7).SelectMany(d => Enumerable.Range(0, 24).Select(h => new CrowdHistoryItem
                {
                    WeekDay = WeekDays[d],
                    HourOfDay = h,
                    Visits = Math.Round((club.VisitsByHour?.Length == 24 ? club.VisitsByHour[h] : 0) * WeekDayShare[d], 1),
                }));
                return Auth.Json(new BffClubCapacityHistoryResponse { MaxCapacity = club.MaxCapacity, CrowdHistory = new ObservableCollection<CrowdHistoryItem>(history) });
            }
        });

        // The club's sessions from startDate to endDate (club local days); with an attendee, only the sessions
        // that membership is enrolled in. Places taken = desk bookings + app enrolments.
        member.MapGet(MobileServiceRoutes.GetClassSchedule, (Store store, string galdalinClubId, string startDate, string endDate, string attendee) =>
        {
            var club = store.FindClub(galdalinClubId);
            if (club == null) return Error(404, "NOT_FOUND", "No such club.");
            if (!DateTime.TryParse(startDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var from)) from = DateTime.Today;
            if (!DateTime.TryParse(endDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var to)) to = from.AddDays(7);
            if ((to - from).TotalDays > 62) return Error(400, "BAD_REQUEST", "The date range is longer than two months.");
            lock (store)
            {
                var baseClub = Copy<BffBaseClub>(club.Club);
                var classes = store.Sessions(club, from, to)
                    .Where(s => string.IsNullOrEmpty(attendee) || store.Enrollments.GetValueOrDefault(s.SessionId)?.Contains(attendee) == true)
                    .Select(s => new BffClassesResponse
                    {
                        AbcClassId = s.SessionId,
                        Name = s.Template.Name,
                        Description = s.Template.Description,
                        Location = s.Template.Location,
                        Status = Store.ToUtc(club, s.Start) < DateTime.UtcNow ? "CLOSED" : "OPEN",
                        StartTime = s.Start,
                        EndTime = s.Start.AddMinutes(s.Template.Minutes),
                        StartBookingTime = Store.ToUtc(club, s.Start.AddDays(-7)),
                        EndBookingTime = Store.ToUtc(club, s.Start),
                        Attendees = new AttendeesResponse { Max = s.Template.Max, Current = s.Template.Booked + (store.Enrollments.GetValueOrDefault(s.SessionId)?.Count ?? 0) },
                        ClassSessionData = new ObservableCollection<BffClassSessionData> { new BffClassSessionData { ToLocalClubTimeZoneId = club.Club.Timezone } },
                        ClubData = baseClub,
                    });
                return Auth.Json(new BffClassScheduleResponse { Classes = new ObservableCollection<BffClassesResponse>(classes) });
            }
        });
        member.MapPost(MobileServiceRoutes.EnrollClub, (HttpContext ctx, Store store, string galdalinClubId) => Enrollment(ctx, store, galdalinClubId, true));
        member.MapPost(MobileServiceRoutes.UnenrollClub, (HttpContext ctx, Store store, string galdalinClubId) => Enrollment(ctx, store, galdalinClubId, false));

        // Support requests come from the sign-in page too, so no token is asked for; the ticket is stored.
        app.MapPost(MobileServiceRoutes.CreateTicket, async (HttpContext ctx, Store store) =>
        {
            var ticket = await Body<SupportTicketRequest>(ctx);
            if (ticket == null || new[] { ticket.FirstName, ticket.LastName, ticket.Email, ticket.Description }.Any(string.IsNullOrWhiteSpace) || ticket.RequestType == null)
                return Errors("First name, last name, email, request type and description are required.");
            if (!ticket.Email.Contains('@')) return Errors("The email is not valid.");
            lock (store)
            {
                store.Tickets.Add(ticket);
                var response = new SupportTicketResponse { AdditionalProperties = new Dictionary<string, object> { ["ticketId"] = "t-" + (7000 + store.Tickets.Count) } };
                return Auth.Json(response, 201);
            }
        });

        // The geocoding web API MapBoxService calls (forward geocoding), answered from places.json: the places
        // whose name holds the text or whose full name (as place_name gives it) starts with it, at most `limit`,
        // in Mapbox's feature form.
        app.MapGet("/geocoding/v5/mapbox.places/{query}.json", (Store store, string query, string country, string types, int? limit) =>
        {
            // No access_token is asked for and limit has no upper bound. Mapbox's geocoding API,
            // by contrast, refuses a request without a token and accepts at most 10 results for a
            // forward search.
            var q = Uri.UnescapeDataString(query ?? "").Trim();
            var countries = country?.Split(',', StringSplitOptions.RemoveEmptyEntries);
            var allowed = types?.Split(',', StringSplitOptions.RemoveEmptyEntries);
            var placeName = (Func<Place, string>)(p => $"{p.Name}, {p.Region}, {(p.Country == "us" ? "United States" : p.Country.ToUpperInvariant())}");
            var features = store.Places
                .Where(p => q.Length > 0 && (p.Name.Contains(q, StringComparison.OrdinalIgnoreCase) || placeName(p).StartsWith(q, StringComparison.OrdinalIgnoreCase)))
                .Where(p => countries == null || countries.Contains(p.Country, StringComparer.OrdinalIgnoreCase))
                .Where(p => allowed == null || allowed.Contains(p.Type))
                .OrderBy(p => p.Name.StartsWith(q, StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                .Take(limit ?? 5)
                .Select(p => new
                {
                    place_name = placeName(p),
                    text = p.Name,
                    center = new[] { p.Longitude, p.Latitude },
                    place_type = new[] { p.Type },
                    context = new[] { new { id = "region", text = p.Region } },
                });
            return Auth.Json(new { type = "FeatureCollection", query = q.Split(' '), features });
        });
    }

    static async Task<IResult> Enrollment(HttpContext ctx, Store store, string galdalinClubId, bool enroll)
    {
        var request = await Body<GALDALINEventEnrollment>(ctx);
        var club = store.FindClub(galdalinClubId);
        if (club == null) return Error(404, "NOT_FOUND", "No such club.");
        if (string.IsNullOrEmpty(request?.AbcEventId)) return Errors("abcEventId is required.");
        lock (store)
        {
            var membershipId = request.GaldalinMembershipId ?? Caller(ctx).Membership?.GaldalinMembershipId;
            if (membershipId == null || Caller(ctx).Details.Memberships.All(m => m.GaldalinMembershipId != membershipId))
                return Error(403, "FORBIDDEN", "The member holds no such membership.");
            var day = DateTime.TryParseExact(request.AbcEventId.Split('-').Last(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.MinValue;
            var session = store.Sessions(club, day, day).FirstOrDefault(s => s.SessionId == request.AbcEventId);
            if (session.SessionId == null) return Error(404, "NOT_FOUND", "No such class at this club.");
            if (!store.Enrollments.TryGetValue(session.SessionId, out var enrolled)) store.Enrollments[session.SessionId] = enrolled = new List<string>();
            if (!enroll)
                return enrolled.Remove(membershipId) ? Results.NoContent() : Error(404, "NOT_ENROLLED", "The member is not enrolled in this class.");
            if (Store.ToUtc(club, session.Start) <= DateTime.UtcNow) return Error(409, "CLASS_STARTED", "The class has started.");
            if (enrolled.Contains(membershipId)) return Error(409, "ALREADY_ENROLLED", "The member is already enrolled in this class.");
            if (session.Template.Booked + enrolled.Count >= session.Template.Max) return Error(409, "CLASS_FULL", "The class is full.");
            enrolled.Add(membershipId);
            return Results.NoContent();
        }
    }

    // ---- dashboard figures, black-card guests ----

    static void MapDashboard(RouteGroupBuilder member)
    {
        member.MapGet(MobileServiceRoutes.GetActivitySummary, (HttpContext ctx, Store store, string startDate, string endDate) =>
        {
            var from = Date(startDate) ?? DateTime.MinValue;
            var to = Date(endDate) ?? DateTime.MaxValue;
            lock (store)
            {
                var activities = Caller(ctx).Activities.Where(a => a.ActivityDate >= from && a.ActivityDate <= to).ToList();
                return Auth.Json(new BffActivitySummaryResponse
                {
                    ActivityCount = activities.Count,
                    CaloriesBurned = activities.Sum(a => a.CaloriesBurned ?? 0),
                    DurationInSeconds = activities.Sum(a => a.DurationInSeconds ?? 0),
                    DistanceTraveled = new Distance { Value = activities.Sum(a => a.DistanceTraveled?.Unit == DistanceUnit.KILOMETERS ? (a.DistanceTraveled.Value ?? 0) / 1.609344 : a.DistanceTraveled?.Value ?? 0), Unit = DistanceUnit.MILES },
                });
            }
        });

        // The app sends startOfMonth as the JSON body of this GET and the other bounds in the query.
        member.MapGet(MobileServiceRoutes.GetActivityHistoryForDashboard, async (HttpContext ctx, Store store, DateTime endOfMonth, DateTime startOfWeek, DateTime endOfWeek) =>
        {
            using var reader = new StreamReader(ctx.Request.Body);
            var body = await reader.ReadToEndAsync();
            DateTime? sent = null;
            try { sent = string.IsNullOrWhiteSpace(body) ? null : JsonConvert.DeserializeObject<DateTime?>(body); } catch (JsonException) { }
            var startOfMonth = sent ?? new DateTime(endOfMonth.Year, endOfMonth.Month, 1);
            lock (store)
            {
                var tracked = Tracked(store, Caller(ctx).Activities.OrderByDescending(a => a.ActivityDate));
                return Auth.Json(new ActivityHistoryForDashboard(
                    tracked.Where(a => a.Date >= startOfWeek && a.Date < endOfWeek).ToList(),
                    tracked.Where(a => a.Date >= startOfMonth && a.Date < endOfMonth).ToList(),
                    tracked.Take(10).ToList()));
            }
        });

        member.MapGet(MobileServiceRoutes.GetGuestList, (HttpContext ctx, Store store) =>
        {
            lock (store)
            {
                var host = Caller(ctx);
                if (!IsBlackCard(host)) return Error(403, "NOT_BLACK_CARD", "Only a Black Card member has a guest list.");
                return Auth.Json(host.Guests.Select(g => new BffBlackCardGuest { UserId = g.UserId, GivenName = g.GivenName, FamilyName = g.FamilyName, AccessClub = g.UnlockedToday }).ToList());
            }
        });

        // One guest a day: unlocking gives that guest a pass barcode for today.
        member.MapPost(MobileServiceRoutes.UnlockBcg, (HttpContext ctx, Store store, string galdalinUserId) =>
        {
            lock (store)
            {
                var host = Caller(ctx);
                if (!IsBlackCard(host)) return Error(403, "NOT_BLACK_CARD", "Only a Black Card member can unlock a guest.");
                var guest = host.Guests.FirstOrDefault(g => g.UserId == galdalinUserId);
                if (guest == null) return Error(404, "NOT_FOUND", "No such guest.");
                if (host.Guests.Any(g => g != guest && g.UnlockedToday)) return Error(409, "GUEST_LIMIT", "Another guest is already unlocked today.");
                if (!guest.UnlockedToday)
                {
                    guest.UnlockedOn = DateTime.UtcNow;
                    guest.Barcode = "9" + DateTime.UtcNow.ToString("yyMMdd") + Math.Abs((host.Id + guest.UserId).GetHashCode() % 10000).ToString("D4");
                }
                return Auth.Json(Unlocked(host, guest));
            }
        });
        member.MapGet(MobileServiceRoutes.GetUnlocked, (HttpContext ctx, Store store, string galdalinUserId) =>
        {
            lock (store)
            {
                var host = Caller(ctx);
                var guest = host.Guests.FirstOrDefault(g => g.UserId == galdalinUserId);
                return guest?.UnlockedToday == true ? Auth.Json(Unlocked(host, guest)) : Error(404, "NOT_UNLOCKED", "The guest is not unlocked today.");
            }
        });
        member.MapDelete(MobileServiceRoutes.RemoveBcg, (HttpContext ctx, Store store, string galdalinUserId) =>
        {
            lock (store) return Caller(ctx).Guests.RemoveAll(g => g.UserId == galdalinUserId) > 0 ? Results.NoContent() : Error(404, "NOT_FOUND", "No such guest.");
        });
        member.MapGet(MobileServiceRoutes.GetInvitationLink, (HttpContext ctx, Store store) =>
        {
            lock (store)
            {
                var host = Caller(ctx);
                if (!IsBlackCard(host)) return Error(403, "NOT_BLACK_CARD", "Only a Black Card member can invite a guest.");
                return Auth.Json(new BlackCardInvitation { Url = $"{Auth.Issuer(ctx)}invite/{host.Id}", Description = $"{host.GivenName} invited you to work out with them as a Black Card guest." });
            }
        });
        // A signed-in guest: their pass when a host unlocked them today.
        member.MapGet(MobileServiceRoutes.GetCurrentUserUnlockDetails, (HttpContext ctx, Store store) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                var host = store.Accounts.FirstOrDefault(a => a.Guests.Any(g => g.UserId == me.Id && g.UnlockedToday));
                return host == null ? Error(404, "NOT_UNLOCKED", "No host unlocked this guest today.") : Auth.Json(Unlocked(host, host.Guests.First(g => g.UserId == me.Id)));
            }
        });
    }

    /// <summary>
    /// The member's details with the programs asked for: a black-card guest (someone on a Black Card member's guest
    /// list) gets the BLACK_CARD_GUEST program with the host's club and, when unlocked today, the guest pass barcode.
    /// </summary>
    static object WithPrograms(Store store, Account me, string[] includePrograms)
    {
        var host = includePrograms?.Contains(nameof(MarketingProgramType.BLACK_CARD_GUEST)) == true
            ? store.Accounts.FirstOrDefault(a => IsBlackCard(a) && a.Guests.Any(g => g.UserId == me.Id)) : null;
        if (host == null) return me.Details;
        var guest = host.Guests.First(g => g.UserId == me.Id);
        var details = JsonConvert.DeserializeObject<BffUserDetails>(JsonConvert.SerializeObject(me.Details));
        details.EnrolledMarketingPrograms = new ObservableCollection<MarketingProgramType>((details.EnrolledMarketingPrograms ?? new ObservableCollection<MarketingProgramType>()).Append(MarketingProgramType.BLACK_CARD_GUEST).Distinct());
        details.ProgramsSettings = new ObservableCollection<MarketingProgramSettingsobject> { new MarketingProgramSettingsobject { Type = MarketingProgramType.BLACK_CARD_GUEST,
            Configuration = Newtonsoft.Json.Linq.JObject.FromObject(new Prospect { GaldalinClubId = host.Membership?.GaldalinClubId, AbcBarcode = guest.UnlockedToday ? guest.Barcode : null }) } };
        // The program's BlackCardGuestDetails is the app's reading of its configuration, not a field of the API.
        var json = Newtonsoft.Json.Linq.JObject.FromObject(details);
        foreach (var program in json["programsSettings"].Children<Newtonsoft.Json.Linq.JObject>()) program.Remove(nameof(MarketingProgramSettingsobject.BlackCardGuestDetails));
        return json;
    }

    static bool IsBlackCard(Account account) => account.Details.Memberships?.Any(m => m.DigitalExperience == DigitalExperience.Black_Card || m.DigitalExperience == DigitalExperience.Black_Card_Plus) == true;

    static BffBlackCardGuestUnlockedResponse Unlocked(Account host, GuestRecord guest) =>
        new BffBlackCardGuestUnlockedResponse { ProspectId = "p-" + guest.UserId, UserId = guest.UserId, Barcode = guest.Barcode };

    // ---- account name and details, wearables sync ----

    static void MapAccount(RouteGroupBuilder member)
    {
        member.MapPut(MobileServiceRoutes.UpdateAccount, async (HttpContext ctx, Store store) =>
        {
            var request = await Body<BffAccountUpdateRequest>(ctx);
            if (request == null) return Errors("An account update is required.");
            if (request.GivenName != null && string.IsNullOrWhiteSpace(request.GivenName) || request.FamilyName != null && string.IsNullOrWhiteSpace(request.FamilyName))
                return Errors("The name must not be empty.");
            lock (store)
            {
                var user = Caller(ctx).Details.User;
                user.GivenName = request.GivenName?.Trim() ?? user.GivenName;
                user.FamilyName = request.FamilyName?.Trim() ?? user.FamilyName;
                if (request.MemberDetails != null) user.MemberDetails = request.MemberDetails;
                if (Caller(ctx).Details.MemberStatus == BffUserDetailsMemberStatus.PERSONAL_INFO_REQUIRED && user.MemberDetails?.Address != null)
                    Caller(ctx).Details.MemberStatus = Caller(ctx).Details.Memberships?.Count > 0 ? BffUserDetailsMemberStatus.ACTIVE : BffUserDetailsMemberStatus.NO_MEMBERSHIPS;
                return Results.NoContent();
            }
        });

        // A wearable's activity is stored once (by its source id); its height and weight go to the profile.
        member.MapPost(MobileServiceRoutes.Sync, async (HttpContext ctx, Store store) =>
        {
            // Read by its discriminators (datasourceType, syncPayload.type) into the DTO classes.
            var body = await Body<Newtonsoft.Json.Linq.JObject>(ctx);
            var payload = body?["syncPayload"] as Newtonsoft.Json.Linq.JObject;
            DataSourceType? source = Enum.TryParse<DataSourceType>((string)body?["datasourceType"], true, out var parsed) ? parsed : null;
            if (payload == null || source == null) return Errors("A data source and a payload are required.");
            var kind = (string)payload["type"];
            var integration = new { SyncPayload = kind == "ACTIVITY" ? payload.ToObject<ActivityPayload>() : kind == "PROFILE" ? (AbstractExternalPayload)payload.ToObject<ProfilePayload>() : null };
            lock (store)
            {
                var me = Caller(ctx);
                if (integration.SyncPayload is ActivityPayload activity)
                {
                    if (activity.DurationInSeconds <= 0) return Errors("The activity has no duration.");
                    var existing = me.Activities.FirstOrDefault(a => a.SourceApp == source && a.SourceAppId == activity.AppId && activity.AppId != null);
                    if (existing != null) return Auth.Json(new SyncResponseObject { Response = existing.GaldalinActivityId });
                    var added = new BffActivity
                    {
                        GaldalinActivityId = NewActivityId(store), ActivityDate = activity.Date.ToUniversalTime(), CaloriesBurned = activity.CaloriesBurned,
                        DurationInSeconds = activity.DurationInSeconds, Name = activity.ActivityName, Type = ActivityType.SPORT, SourceApp = source,
                        SourceAppId = activity.AppId, SourceAppBundle = activity.AppBundle, Editable = false, Removable = true, DistanceTraveled = new Distance(),
                    };
                    me.Activities.Add(added);
                    return Auth.Json(new SyncResponseObject { Response = added.GaldalinActivityId }, 201);
                }
                if (integration.SyncPayload is ProfilePayload profile)
                {
                    var stored = me.Details.FitnessProfile ??= new BffProfile();
                    if (profile.Height?.Value > 0) stored.Height = profile.Height;
                    if (profile.Weight?.Value > 0) stored.Weight = profile.Weight;
                    return Auth.Json(new SyncResponseObject { Response = stored });
                }
                return Errors("Unknown payload type.");
            }
        });
    }

    // ---- activities, sports, workouts, exercises, links, live schedule ----

    static void MapWorkouts(RouteGroupBuilder any, RouteGroupBuilder member)
    {
        member.MapGet(MobileServiceRoutes.GetActivities, (HttpContext ctx, Store store, int? pageNumber, int? pageSize) =>
        {
            lock (store)
            {
                var all = Caller(ctx).Activities.OrderByDescending(a => a.ActivityDate);
                var page = pageSize > 0 ? all.Skip(Math.Max(0, (pageNumber ?? 1) - 1) * pageSize.Value).Take(pageSize.Value) : all;
                return Auth.Json(new BffActivitiesResponse { Activities = new ObservableCollection<BffActivity>(page) });
            }
        });
        member.MapPost(MobileServiceRoutes.CreateActivity, async (HttpContext ctx, Store store) =>
        {
            var request = await Body<CreateActivityRequest>(ctx);
            if (request?.Date == null || request.Type == null || string.IsNullOrEmpty(request.GaldalinWorkoutId)) return Errors("date, type and galdalinWorkoutId are required.");
            // a routine's time comes as its exercise and rest parts (the app sends durationInSeconds 0 with them)
            var seconds = request.Duration != null ? (request.Duration.ExerciseDurationInSeconds ?? 0) + (request.Duration.RestDurationInSeconds ?? 0) : request.DurationInSeconds ?? 0;
            if (seconds <= 0) return Errors("The duration must be more than zero.");
            lock (store)
            {
                var name = request.Type == ActivityType.SPORT ? store.Sports.FirstOrDefault(s => s.GaldalinWorkoutId == request.GaldalinWorkoutId)?.Name : store.Workouts.FirstOrDefault(w => w.GaldalinWorkoutId == request.GaldalinWorkoutId)?.Name;
                if (name == null) return Error(404, "NOT_FOUND", "No such sport or workout.");
                // calories left out (a routine's, a sport's left empty): the member's weight (kg) x the MET (the routine's,
                // or the sport's level, its first by default) x the hours
                var weight = Caller(ctx).Details.FitnessProfile?.Weight;
                var kilos = weight?.Value == null ? 0 : weight.Unit == WeightUnit.POUNDS ? LORVINOR.Utilities.Measurement.PoundsToKilograms((double)weight.Value.Value) : (double)weight.Value.Value;
                var levels = store.Sports.FirstOrDefault(s => s.GaldalinWorkoutId == request.GaldalinWorkoutId)?.IntensityLevels;
                var met = request.Type == ActivityType.ROUTINE ? store.Workouts.First(w => w.GaldalinWorkoutId == request.GaldalinWorkoutId).Met : (levels?.FirstOrDefault(l => l.Name == request.IntensityLevel) ?? levels?.FirstOrDefault())?.Met;
                request.CaloriesBurned ??= (int)Math.Round(kilos * (met ?? 1) * seconds / 3600d);
                var activity = new BffActivity
                {
                    GaldalinActivityId = NewActivityId(store), ActivityDate = request.Date.Value.ToUniversalTime(), CaloriesBurned = request.CaloriesBurned ?? 0,
                    DurationInSeconds = seconds, IntensityLevel = request.IntensityLevel, Name = name, Notes = request.Notes, GaldalinWorkoutId = request.GaldalinWorkoutId,
                    Type = request.Type, Editable = request.Type == ActivityType.SPORT, Removable = true, DistanceTraveled = new Distance(),
                };
                Caller(ctx).Activities.Add(activity);
                return Auth.Json(new ActivityCreatedResponse { GaldalinActivityId = activity.GaldalinActivityId }, 201);
            }
        });
        member.MapDelete(MobileServiceRoutes.DeleteActivity, (HttpContext ctx, Store store, string galdalinActivityId) =>
        {
            lock (store)
            {
                var activity = Caller(ctx).Activities.FirstOrDefault(a => a.GaldalinActivityId == galdalinActivityId);
                if (activity == null) return Error(404, "NOT_FOUND", "No such activity.");
                if (activity.Removable == false) return Error(403, "NOT_REMOVABLE", "This activity cannot be removed.");
                Caller(ctx).Activities.Remove(activity);
                return Results.NoContent();
            }
        });

        any.MapGet(MobileServiceRoutes.GetSportsWorkouts, (Store store, string[] includeIntegration) =>
        {
            lock (store)
            {
                var sports = store.Sports.Where(s => s.SourceApp == null || includeIntegration?.Contains(s.SourceApp.ToString(), StringComparer.OrdinalIgnoreCase) == true);
                return Auth.Json(new BffSportWokoutsResponse { Sports = new ObservableCollection<BffSportWorkout>(sports) });
            }
        });
        any.MapGet(MobileServiceRoutes.GetWorkoutsView, (Store store, bool? includeRoutines) =>
        {
            lock (store)
            {
                var visible = VisibleWorkouts(store).ToList();
                Func<BffWorkoutCollection, BffWorkoutCollection> visibleOnly = c => new BffWorkoutCollection { Name = c.Name, Routines = new ObservableCollection<BffWorkoutCollectionItem>(c.Routines.Where(r => visible.Any(w => w.GaldalinWorkoutId == r.GaldalinWorkoutId))) };
                var collections = store.Collections.Select(visibleOnly).ToList();
                return Auth.Json(new BffWorkoutsResponse
                {
                    Routines = includeRoutines == false ? null : new ObservableCollection<BffRoutine>(visible),
                    Collections = new ObservableCollection<BffWorkoutCollection>(collections),
                    ContentGroups = new ObservableCollection<BffWorkoutContentGroup>(new[] { new BffWorkoutContentGroup { Name = "Workouts", Collections = new ObservableCollection<BffWorkoutCollection>(collections) } }
                        .Concat(store.ContentGroups.Select(g => new BffWorkoutContentGroup { Name = g.Name, Collections = new ObservableCollection<BffWorkoutCollection>(g.Collections.Select(visibleOnly)) }))),
                    FeaturedRoutine = store.FeaturedRoutine,
                });
            }
        });
        // The routines the member has done, most recent first.
        member.MapGet(MobileServiceRoutes.GetRoutines, (HttpContext ctx, Store store) =>
        {
            lock (store)
            {
                var done = Caller(ctx).Activities.Where(a => a.Type == ActivityType.ROUTINE).OrderByDescending(a => a.ActivityDate).Select(a => a.GaldalinWorkoutId).Distinct();
                return Auth.Json(new BffRoutinesResponse { Routines = new ObservableCollection<BffRoutine>(done.Select(id => store.Workouts.FirstOrDefault(w => w.GaldalinWorkoutId == id)).Where(w => w != null)) });
            }
        });
        any.MapGet(MobileServiceRoutes.GetWorkoutById, (Store store, string galdalinWorkoutId) =>
        {
            lock (store)
            {
                var workout = store.Workouts.FirstOrDefault(w => w.GaldalinWorkoutId == galdalinWorkoutId);
                return workout == null ? Error(404, "NOT_FOUND", "No such workout.") : Auth.Json(Copy<BffWorkoutDetails>(workout));
            }
        });
        any.MapGet(MobileServiceRoutes.GetExercises, (Store store) =>
        {
            // with their descriptions and tips: the app's exercise pages are built from this list
            lock (store) return Auth.Json(new BffExercises { Exercises = new ObservableCollection<BffExercise>(store.Exercises) });
        });
        any.MapGet(MobileServiceRoutes.GetExerciseById, (Store store, string galdalinExerciseId, bool? extended) =>
        {
            lock (store)
            {
                var exercise = store.Exercises.FirstOrDefault(e => e.GaldalinExerciseId == galdalinExerciseId);
                return exercise == null ? Error(404, "NOT_FOUND", "No such exercise.") : Auth.Json(extended == true ? exercise : Brief(exercise));
            }
        });
        // A scanned machine code ("<exercise id>" or a link ending in it) becomes the app link that opens the exercise
        // (LinkIntent: path "exercises", the exercise in the last path segment, as WorkoutVideosViewModel reads it).
        any.MapPost(MobileServiceRoutes.ProcessLink, async (HttpContext ctx, Store store) =>
        {
            var draft = await Body<DraftDeeplink>(ctx);
            var code = draft?.Data?.Trim().TrimEnd('/').Split('/', '=', '?').Last();
            if (string.IsNullOrEmpty(code)) return Errors("data is required.");
            lock (store)
            {
                var exercise = store.Exercises.FirstOrDefault(e => string.Equals(e.GaldalinExerciseId, code, StringComparison.OrdinalIgnoreCase));
                if (exercise == null) return Error(404, "UNKNOWN_CODE", "This code is not known.");
                return Auth.Json(new ConvertedDeeplink { Url = store.GlobalSettings.AdditionalProperties?.TryGetValue("exerciseLinkFormat", out var format) == true ? string.Format(format.ToString(), exercise.GaldalinExerciseId) : $"{Auth.Issuer(ctx)}mobile/exercises/{exercise.GaldalinExerciseId}" });
            }
        });
        member.MapGet(MobileServiceRoutes.GetSchedule, (Store store) =>
        {
            lock (store) return Auth.Json(store.LiveSchedule.Where(s => s.Active != false).OrderBy(s => s.Date).ToList());
        });
    }

    static IEnumerable<BffRoutine> VisibleWorkouts(Store store) =>
        store.Workouts.Where(w => (w.Visibility?.StartDate ?? DateTime.MinValue) <= DateTime.UtcNow && (w.Visibility?.EndDate ?? DateTime.MaxValue) >= DateTime.UtcNow);

    static BffExercise Brief(BffExercise e) => new BffExercise { GaldalinExerciseId = e.GaldalinExerciseId, Name = e.Name, Media = e.Media, Equipment = e.Equipment, ExperienceLevel = e.ExperienceLevel, BodyParts = e.BodyParts };

    static string NewActivityId(Store store) => "a-" + (store.Accounts.SelectMany(a => a.Activities).Select(a => int.TryParse(a.GaldalinActivityId?.Substring(2), out var n) ? n : 0).DefaultIfEmpty(9000).Max() + 1);

    /// <summary>The member's activities as the app's own converter turns them into TrackedActivity.</summary>
    static List<LORVINOR.Models.TrackedActivity> Tracked(Store store, IEnumerable<BffActivity> activities)
    {
        var sports = new BffSportWokoutsResponse { Sports = new ObservableCollection<BffSportWorkout>(store.Sports) }.Convert();
        var routines = store.Workouts.Select(w => Copy<BffWorkoutDetails>(w).Convert("thumbnail", "streaming")).ToList();
        var list = activities.Select(a => { var copy = Copy<BffActivity>(a); copy.DistanceTraveled ??= new Distance(); return copy; });
        return new BffActivitiesResponse { Activities = new ObservableCollection<BffActivity>(list) }.Convert(sports, routines);
    }

    // ---- billing, payments, agreements, check-ins ----

    static void MapBilling(RouteGroupBuilder any, RouteGroupBuilder member)
    {
        member.MapGet(MobileServiceRoutes.GetBillingInformation, (HttpContext ctx, Store store) =>
        {
            lock (store) return Caller(ctx).Billing == null ? Error(404, "NOT_FOUND", "The member has no billing information.") : Auth.Json(Caller(ctx).Billing);
        });
        member.MapGet(MobileServiceRoutes.GetPaymentMethods, (Store store) =>
        {
            lock (store) return Auth.Json(new PaymentMethods { SupportedPaymentMethods = new ObservableCollection<SupportedPaymentMethod>(store.PaymentMethods.Select(p => new SupportedPaymentMethod { AbcCode = p })) });
        });
        any.MapGet(MobileServiceRoutes.GetPublicCryptoSettings, (Store store) =>
            store.BillingKeySignature == null ? Error(503, "UNAVAILABLE", "The billing signing key is not installed.") : Auth.Json(new PublicCryptoSettings { Key = store.BillingPublicKey, Signature = store.BillingKeySignature }));

        // The billing data comes encrypted to the key given above; the server keeps it masked (last four digits).
        member.MapPut(MobileServiceRoutes.UpdateBillingInfo, async (HttpContext ctx, Store store) =>
        {
            var plain = store.DecryptBilling((await Body<UpdateBillingInfoRequest>(ctx))?.EncryptedData);
            PrimaryBillingInformation info = null;
            try { info = plain == null ? null : JsonConvert.DeserializeObject<PrimaryBillingInformation>(plain); } catch (JsonException) { }
            if (info == null) return Errors("The billing data could not be read.");
            var card = info.CreditCard;
            var bank = info.BankAccount;
            var digits = (Func<string, string>)(s => new string((s ?? "").Where(char.IsDigit).ToArray()));
            BffBillingInformation stored;
            if (card != null)
            {
                var number = digits(card.CreditCardAccountNumber);
                if (number.Length < 13 || number.Length > 19 || !Luhn(number)) return Errors("The card number is not valid.");
                if (!int.TryParse(card.CreditCardExpMonth, out var month) || !int.TryParse(card.CreditCardExpYear, out var year) || month < 1 || month > 12) return Errors("The expiry date is not valid.");
                if (year < 100) year += 2000;
                if (new DateTime(year, month, 1).AddMonths(1) <= DateTime.UtcNow) return Errors("The card has expired.");
                if (string.IsNullOrWhiteSpace(card.CreditCardFirstName) || string.IsNullOrWhiteSpace(card.CreditCardLastName) || string.IsNullOrWhiteSpace(card.CreditCardPostalCode)) return Errors("The card holder's name and ZIP are required.");
                var type = number[0] == '4' ? "VISA" : number[0] == '5' ? "MASTERCARD" : number[0] == '3' ? "AMEX" : number[0] == '6' ? "DISCOVER" : card.CreditCardType;
                stored = new BffBillingInformation { PaymentMethodType = "Credit Card", CreditCard = new BffPrimaryBillingCreditCard
                {
                    CreditCardFirstName = card.CreditCardFirstName.Trim(), CreditCardLastName = card.CreditCardLastName.Trim(), CreditCardType = type,
                    CreditCardAccountNumber = new string('*', number.Length - 4) + number[^4..], CreditCardAccountNumberLastFour = number[^4..],
                    CreditCardExpMonth = month.ToString("D2"), CreditCardExpYear = year.ToString(), CreditCardPostalCode = card.CreditCardPostalCode.Trim(),
                } };
            }
            else if (bank != null)
            {
                var account = digits(bank.DraftAccountNumber);
                var routing = digits(bank.DraftAccountRoutingNumber);
                if (account.Length < 4 || account.Length > 17) return Errors("The account number is not valid.");
                if (routing.Length != 9) return Errors("The routing number is not valid.");
                if (string.IsNullOrWhiteSpace(bank.DraftAccountFirstName) || string.IsNullOrWhiteSpace(bank.DraftAccountLastName)) return Errors("The account holder's name is required.");
                stored = new BffBillingInformation { PaymentMethodType = "EFT", BankAccount = new BffPrimaryBillingBankAccount
                {
                    DraftAccountFirstName = bank.DraftAccountFirstName.Trim(), DraftAccountLastName = bank.DraftAccountLastName.Trim(), DraftAccountRoutingNumber = "*****" + routing[^4..],
                    DraftAccountNumber = new string('*', account.Length - 4) + account[^4..], DraftAccountNumberLastFour = account[^4..], DraftAccountType = bank.DraftAccountType, DraftAccountBankName = bank.DraftAccountBankName,
                } };
            }
            else return Errors("A card or a bank account is required.");
            lock (store)
            {
                var me = Caller(ctx);
                me.Billing ??= new BillingInfoDetails();
                me.Billing.BillingInformation = stored;
                return Results.NoContent();
            }
        });

        member.MapGet(MobileServiceRoutes.GetPaymentHistoryUsingGET, (HttpContext ctx, Store store, DateTime? from, DateTime? to, int? page, int? size) =>
        {
            lock (store)
            {
                var all = Caller(ctx).Payments.Where(p => (from == null || p.Date >= from) && (to == null || p.Date <= to)).OrderByDescending(p => p.Date).ToList();
                var (items, hasNext) = Page(all, page, size);
                return Auth.Json(new PaymentHistoryResponse { Payments = new ObservableCollection<PaymentHistoryItem>(items), HasNext = hasNext });
            }
        });
        member.MapPost(MobileServiceRoutes.GeneratePaymentReport, async (HttpContext ctx, Store store) =>
        {
            var request = await Body<PaymentHistoryReportRequest>(ctx) ?? new PaymentHistoryReportRequest();
            lock (store)
            {
                var me = Caller(ctx);
                var payments = me.Payments.Where(p => (request.DateFrom == null || p.Date >= request.DateFrom) && (request.DateTo == null || p.Date <= request.DateTo)).OrderByDescending(p => p.Date).ToList();
                var lines = ReportHeader(me, store, request.Name, request.AgreementNumber, request.AddressLine, request.City, request.State, request.PostalCode, request.DateFrom, request.DateTo)
                    .Concat(payments.Select(p => $"{p.Date:MM/dd/yyyy}   {p.Description,-30}   ${p.Amount:0.00}" + (p.LateFee > 0 ? $"   late fee ${p.LateFee:0.00}" : "") + (p.ServiceFee > 0 ? $"   service fee ${p.ServiceFee:0.00}" : "")))
                    .Append("").Append($"Total: ${payments.Sum(p => (p.Amount ?? 0) + (p.LateFee ?? 0) + (p.ServiceFee ?? 0)):0.00} in {payments.Count} payment(s)");
                return Results.File(Pdf.Make("Payment history", lines), "application/pdf", "payment-history.pdf");
            }
        });

        member.MapGet(MobileServiceRoutes.GetAgreementInformation, (HttpContext ctx, Store store) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                if (me.Agreement == null || me.Membership == null) return Error(404, "NOT_FOUND", "The member has no agreement.");
                var club = store.FindClub(me.Membership.GaldalinClubId)?.Club;
                me.Agreement.AgreementNumber = me.Membership.AgreementNumber;
                me.Agreement.DigitalExperience = me.Membership.DigitalExperience;
                me.Agreement.HomeClub = club == null ? null : new AgreementHomeClub { GaldalinClubId = club.GaldalinClubId, Name = club.Name, Location = club.Location, Telephone = club.Telephone };
                return Auth.Json(me.Agreement);
            }
        });
        member.MapGet(MobileServiceRoutes.DownloadDocument, (HttpContext ctx, Store store, string documentId) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                var document = me.Agreement?.Documents?.FirstOrDefault(d => d.Id == documentId);
                if (document == null) return Error(404, "NOT_FOUND", "No such document.");
                var a = me.Agreement;
                var club = store.FindClub(me.Membership?.GaldalinClubId)?.Club;
                var lines = new[]
                {
                    $"Member: {me.GivenName} {me.FamilyName}", $"Agreement number: {me.Membership?.AgreementNumber}", $"Membership: {me.Membership?.DigitalExperience} ({a.MembershipType})",
                    $"Home club: {club?.Name}, {club?.Location?.Address?.Line1}, {club?.Location?.Address?.City}", $"Member since: {a.MemberSinceDate:MM/dd/yyyy}", $"Agreement start: {a.BeginDate:MM/dd/yyyy}",
                    $"Renewal: {a.RenewalType}", $"Monthly amount before tax: ${a.MonthlyPreTaxAmount:0.00}", $"Annual fee before tax: ${a.AnnualPreTaxAmount:0.00}", $"Down payment: ${a.DownPayment:0.00}", $"Status: {a.MembershipStatus}",
                };
                return Results.File(Pdf.Make(document.Name, lines), "application/pdf", document.Id + ".pdf");
            }
        });

        member.MapGet(MobileServiceRoutes.GetCheckins, (HttpContext ctx, Store store, DateTime? from, DateTime? to, int? page, int? size, string galdalinMembershipId) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                var all = me.Checkins.Where(c => (from == null || c.DateTime >= from) && (to == null || c.DateTime.Date <= to)).OrderByDescending(c => c.DateTime).ToList();
                var (items, hasNext) = Page(all, page, size);
                return Auth.Json(new CheckInHistoryResponse
                {
                    HomeClub = store.FindClub(me.Membership?.GaldalinClubId)?.Club.Name,
                    HasNext = hasNext,
                    Checkins = new ObservableCollection<ReportCheckin>(items.Select(c => Checkin(store, c))),
                });
            }
        });
        member.MapPost(MobileServiceRoutes.GenerateCheckingReport, async (HttpContext ctx, Store store) =>
        {
            var request = await Body<CheckinHistoryReportRequest>(ctx) ?? new CheckinHistoryReportRequest();
            lock (store)
            {
                var me = Caller(ctx);
                var checkins = me.Checkins.Where(c => (request.DateFrom == null || c.DateTime >= request.DateFrom) && (request.DateTo == null || c.DateTime.Date <= request.DateTo)).OrderByDescending(c => c.DateTime).Select(c => Checkin(store, c)).ToList();
                var lines = ReportHeader(me, store, request.Name, request.AgreementNumber, request.AddressAvailable == false ? null : request.AddressLine, request.City, request.State, request.PostalCode, request.DateFrom, request.DateTo)
                    .Concat(checkins.Select(c => $"{c.Date}   {c.Time,-9}   {c.ClubName}")).Append("").Append($"Total: {checkins.Count} check-in(s)");
                return Results.File(Pdf.Make("Check-in history", lines), "application/pdf", "checkin-history.pdf");
            }
        });
    }

    static ReportCheckin Checkin(Store store, CheckinRecord c) => new ReportCheckin
    {
        DateTime = c.DateTime, ClubName = store.FindClub(c.ClubId)?.Club.Name,
        Date = c.DateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), Time = c.DateTime.ToString("h:mm tt", CultureInfo.InvariantCulture),
    };

    static IEnumerable<string> ReportHeader(Account me, Store store, string name, string agreement, string address, string city, string state, string zip, DateTime? from, DateTime? to)
    {
        yield return $"Member: {(string.IsNullOrEmpty(name) ? me.GivenName + " " + me.FamilyName : name)}";
        yield return $"Agreement number: {(string.IsNullOrEmpty(agreement) ? me.Membership?.AgreementNumber : agreement)}";
        yield return $"Home club: {store.FindClub(me.Membership?.GaldalinClubId)?.Club.Name}";
        if (!string.IsNullOrEmpty(address)) yield return $"Address: {address}, {city}, {state} {zip}";
        yield return $"Period: {from:MM/dd/yyyy} - {to:MM/dd/yyyy}";
        yield return "";
    }

    /// <summary>Page 1 is the first; no size gives everything.</summary>
    static (List<T> Items, bool HasNext) Page<T>(List<T> all, int? page, int? size) =>
        size > 0 ? (all.Skip(Math.Max(0, (page ?? 1) - 1) * size.Value).Take(size.Value).ToList(), all.Count > Math.Max(1, page ?? 1) * size.Value) : (all, false);

    static bool Luhn(string number) =>
        number.Reverse().Select((c, i) => (c - '0') * (i % 2 == 1 ? 2 : 1)).Sum(d => d > 9 ? d - 9 : d) % 10 == 0;

    // ---- linking, offers, checkout, digital membership, upgrades, referrals ----

    static void MapMembership(WebApplication app, RouteGroupBuilder any, RouteGroupBuilder member)
    {
        member.MapPost(MobileServiceRoutes.RelinkMembership, async (HttpContext ctx, Store store) =>
        {
            var m = (await Body<BffReLinkMembershipRequest>(ctx))?.Membership;
            return Link(ctx, store, m?.MemberBarcode, m?.MemberZipCode, m?.MemberYearOfBirth);
        });
        member.MapPost(MobileServiceRoutes.LinkMembership, async (HttpContext ctx, Store store) =>
        {
            var m = (await Body<BffLinkMembershipRequest>(ctx))?.Membership;
            return Link(ctx, store, m?.AbcBarcode, m?.AbcPostalCode, m?.AbcBirthYear);
        });

        any.MapGet(MobileServiceRoutes.GetOffers, (HttpContext ctx, Store store, string galdalinClubId, string promoCode, string type) =>
        {
            lock (store)
            {
                var offers = store.Offers.Where(o => !o.UpgradeOnly && (galdalinClubId == null || o.ClubIds.Contains(galdalinClubId)))
                    .Where(o => o.Offer.Validity?.Deleted != true && (o.Offer.Validity?.EndDate ?? DateTime.MaxValue) >= DateTime.UtcNow)
                    .Where(o => string.IsNullOrEmpty(type) || string.Equals(o.Offer.Details?.Category?.ToString(), type, StringComparison.OrdinalIgnoreCase))
                    .Select(o => Offer(ctx, o, galdalinClubId)).ToList();
                return Auth.Json(new BffOffers { Offers = new ObservableCollection<BffMultipleOffer>(offers), UniqueCode = promoCode });
            }
        });
        any.MapGet(MobileServiceRoutes.GetOfferByID, (HttpContext ctx, Store store, string galdalinOfferId) =>
        {
            lock (store)
            {
                var offer = store.Offers.FirstOrDefault(o => o.Offer.GaldalinOfferId == galdalinOfferId);
                return offer == null ? Error(404, "NOT_FOUND", "No such offer.") : Auth.Json(Copy<BffSingleOffer>(Offer(ctx, offer, null)));
            }
        });
        member.MapPost(MobileServiceRoutes.GetListOfUpgradableOffers, async (HttpContext ctx, Store store) =>
        {
            // Read as JSON: BffUpgradableOffersListRequest.OfferIds hands Newtonsoft a new list while unset, so its items are lost.
            var ids = (await Body<Newtonsoft.Json.Linq.JObject>(ctx))?["offerIds"]?.ToObject<List<string>>() ?? new List<string>();
            lock (store) return Auth.Json(store.Offers.Where(o => ids.Contains(o.Offer.GaldalinOfferId)).Select(o => Copy<BffSingleOffer>(Offer(ctx, o, null))).ToList());
        });

        // The checkout page the offer's join address opens: the member's details and the offer, and a Join button
        // that makes the membership and sends the web view to the completion address the app watches for.
        app.MapGet("/join/{galdalinOfferId}", (HttpContext ctx, Store store, string galdalinOfferId, string clubId, string access_token) =>
        {
            var offer = store.Offers.FirstOrDefault(o => o.Offer.GaldalinOfferId == galdalinOfferId);
            if (offer == null) return Results.NotFound();
            var club = store.FindClub(clubId ?? offer.ClubIds.FirstOrDefault())?.Club;
            var fees = offer.Offer.Fees?.Standard;
            var html = $"<html><body><h1>Join {Html(club?.Name)}</h1><p>{Html(offer.Offer.Content?.Title ?? offer.Offer.Details?.Plan)}: ${Html(fees?.Monthly?.Amount1)} a month, ${Html(fees?.Startup?.Amount1)} today</p>" +
                $"<form method=\"post\"><input type=\"hidden\" name=\"clubId\" value=\"{Html(club?.GaldalinClubId)}\"/>" + (string.IsNullOrEmpty(access_token) ? "<label>Access token <input name=\"access_token\"/></label><br/>" : $"<input type=\"hidden\" name=\"access_token\" value=\"{Html(access_token)}\"/>") + "<label>ZIP code <input name=\"zip\"/></label><br/><label>Date of birth (yyyy-mm-dd) <input name=\"birthDate\"/></label><br/><button type=\"submit\">Join</button></form>" +
                $"<a href=\"com.example.memberapp://back\">Back</a></body></html>";
            return Results.Content(html, "text/html");
        });
        app.MapPost("/join/{galdalinOfferId}", async (HttpContext ctx, Store store, Tokens tokens, string galdalinOfferId) =>
        {
            var form = await ctx.Request.ReadFormAsync();
            var principal = tokens.Validate(form["access_token"].FirstOrDefault() ?? Auth.Bearer(ctx.Request), Tokens.Access);
            var me = store.FindById(principal?.FindFirst("sub")?.Value);
            var offer = store.Offers.FirstOrDefault(o => o.Offer.GaldalinOfferId == galdalinOfferId);
            if (me == null) return Results.Content("<html><body><h1>Please sign in again.</h1><a href='com.example.memberapp://back'>Back</a></body></html>", "text/html", null, 401);
            if (offer == null) return Results.NotFound();
            lock (store)
            {
                if (me.Details.Memberships?.Any(m => m.IsActive != false && m.DigitalExperience != DigitalExperience.Digital_Only) == true)
                    return Results.Content("<html><body><h1>You already have a membership.</h1><a href='com.example.memberapp://back'>Back</a></body></html>", "text/html", null, 409);
                var clubId = form["clubId"].FirstOrDefault() ?? offer.ClubIds.First();
                var number = store.Accounts.SelectMany(a => a.Details.Memberships ?? new ObservableCollection<BffMembership>()).Count() + store.UnlinkedMemberships.Count + 6001;
                me.Details.Memberships ??= new ObservableCollection<BffMembership>();
                me.Details.Memberships.Clear();
                me.Details.Memberships.Add(new BffMembership { GaldalinMembershipId = "m-" + number, GaldalinClubId = clubId, AbcBarcode = "1" + number.ToString("D7"), AgreementNumber = "A" + number, DigitalExperience = offer.Offer.Details?.DigitalExperience, ValidatedMembership = true, IsActive = true });
                me.Details.MemberStatus = BffUserDetailsMemberStatus.ACTIVE;
                if (DateTime.TryParse(form["birthDate"].FirstOrDefault(), CultureInfo.InvariantCulture, DateTimeStyles.None, out var birth) || form["zip"].Count > 0)
                {
                    var details = me.Details.User.MemberDetails ??= new MemberDetails();
                    if (birth != default) details.BirthDate = birth;
                    if (!string.IsNullOrWhiteSpace(form["zip"])) (details.Address ??= new Address()).ZipCode = form["zip"].ToString().Trim();
                }
                me.Agreement = new AgreementInformation { BeginDate = DateTime.UtcNow.Date, MemberSinceDate = DateTime.UtcNow.Date, MembershipStatus = "OK", MembershipType = offer.Offer.Details?.Category, RenewalType = "Monthly",
                    MonthlyPreTaxAmount = Money(offer.Offer.Fees?.Standard?.Monthly?.Amount1), AnnualPreTaxAmount = Money(offer.Offer.Fees?.Standard?.Yearly?.Amount1), DownPayment = (double?)Money(offer.Offer.Fees?.Standard?.Startup?.Amount1),
                    Documents = new ObservableCollection<Document> { new Document { Id = "agreement-" + number, Name = "Membership agreement", Location = "MBS" } } };
            }
            return Results.Redirect("com.example.memberapp://join");
        });

        // The guest invitation link (GetInvitationLink): accepting it puts the signed-in caller on the host's guest list.
        app.MapGet("/invite/{hostId}", (Store store, string hostId) =>
        {
            var host = store.FindById(hostId);
            return host == null ? Results.NotFound() : Results.Content($"<html><body><h1>{Html(host.GivenName)} invited you as a Black Card guest</h1><form method='post'>Access token: <input name='access_token'/><button type='submit'>Accept</button></form></body></html>", "text/html");
        });
        app.MapPost("/invite/{hostId}", async (HttpContext ctx, Store store, Tokens tokens, string hostId) =>
        {
            var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
            var guest = store.FindById(tokens.Validate(form?["access_token"].FirstOrDefault() ?? Auth.Bearer(ctx.Request), Tokens.Access)?.FindFirst("sub")?.Value);
            var host = store.FindById(hostId);
            if (host == null || !IsBlackCard(host)) return Error(404, "NOT_FOUND", "No such invitation.");
            if (guest == null) return Error(401, "UNAUTHORIZED", "Sign in to accept the invitation.");
            if (guest == host) return Error(409, "CONFLICT", "A member cannot be their own guest.");
            lock (store)
            {
                if (host.Guests.All(g => g.UserId != guest.Id)) host.Guests.Add(new GuestRecord { UserId = guest.Id, GivenName = guest.GivenName, FamilyName = guest.FamilyName });
                return Results.NoContent();
            }
        });

        any.MapGet(MobileServiceRoutes.GetSubscriptionConfiguration, (Store store) =>
        {
            lock (store) return Auth.Json(store.Subscriptions);
        });
        // A store receipt (from the in-app purchase the app made) makes the member a digital member.
        member.MapPost(MobileServiceRoutes.SubscriptionSync, async (HttpContext ctx, Store store) =>
        {
            var subscription = await Body<BffAppleSubscription>(ctx);
            if (string.IsNullOrWhiteSpace(subscription?.LatestReceipt)) return Errors("A purchase receipt is required.");
            lock (store)
            {
                var me = Caller(ctx);
                me.Details.Memberships ??= new ObservableCollection<BffMembership>();
                if (me.Details.Memberships.Count == 0)
                    me.Details.Memberships.Add(new BffMembership { GaldalinMembershipId = "m-d" + me.Id.Substring(2), DigitalExperience = DigitalExperience.Digital_Only, ValidatedMembership = true, IsActive = true });
                // Without the member's address the membership waits for it: UpdateAccount makes it active.
                if (me.Details.User.MemberDetails?.Address?.ZipCode == null)
                {
                    me.Details.MemberStatus = BffUserDetailsMemberStatus.PERSONAL_INFO_REQUIRED;
                    return Auth.Json(new BffDigitalMembershipCreatedResponse { MemberStatus = BffDigitalMembershipCreatedResponseMemberStatus.PERSONAL_INFO_REQUIRED, SubscriptionStatus = BffDigitalMembershipCreatedResponseSubscriptionStatus.PENDING_PAYMENT });
                }
                me.Details.MemberStatus = BffUserDetailsMemberStatus.ACTIVE;
                return Auth.Json(new BffDigitalMembershipCreatedResponse { MemberStatus = BffDigitalMembershipCreatedResponseMemberStatus.ACTIVE, SubscriptionStatus = BffDigitalMembershipCreatedResponseSubscriptionStatus.ACTIVE });
            }
        });

        member.MapGet(MobileServiceRoutes.VerifyEligibility, (HttpContext ctx, Store store, string galdalinMembershipId) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                var membership = me.Details.Memberships?.FirstOrDefault(m => m.GaldalinMembershipId == galdalinMembershipId);
                if (membership == null) return Error(404, "NOT_FOUND", "The member holds no such membership.");
                var offers = UpgradeOffers(store, membership).ToList();
                var reason = me.UpgradeIneligibleReason ?? (offers.Count == 0 ? "No upgrade is offered for this membership." : null);
                return Auth.Json(new UpgradeEligibilityResponse
                {
                    Eligible = reason == null,
                    Reason = reason == null ? null : new Reason { Code = me.UpgradeIneligibleReason != null ? "NOT_ELIGIBLE" : "NO_OFFERS", Message = reason },
                    GaldalinOfferIds = new ObservableCollection<string>(reason == null ? offers.Select(o => o.Offer.GaldalinOfferId) : Enumerable.Empty<string>()),
                    Offers = new ObservableCollection<BffSingleOffer>(reason == null ? offers.Select(o => Copy<BffSingleOffer>(Offer(ctx, o, membership.GaldalinClubId))) : Enumerable.Empty<BffSingleOffer>()),
                });
            }
        });
        member.MapGet(MobileServiceRoutes.GenerateAgreementPreview, (HttpContext ctx, Store store, string galdalinOfferId) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                var offer = store.Offers.FirstOrDefault(o => o.Offer.GaldalinOfferId == galdalinOfferId)?.Offer;
                if (offer == null) return Error(404, "NOT_FOUND", "No such offer.");
                var club = store.FindClub(me.Membership?.GaldalinClubId)?.Club;
                var fees = offer.Fees?.Standard;
                var lines = new[]
                {
                    $"Member: {me.GivenName} {me.FamilyName}", $"Current membership: {me.Membership?.DigitalExperience} ({me.Membership?.AgreementNumber})", $"Home club: {club?.Name}",
                    $"New membership: {Makes(offer.Details?.DigitalExperience)} - {offer.Content?.Title ?? offer.Details?.Plan}", $"Monthly: ${fees?.Monthly?.Amount1}   Annual fee: ${fees?.Yearly?.Amount1}   Due today: ${fees?.Startup?.Amount1}",
                    $"Starts: {DateTime.UtcNow:MM/dd/yyyy}", "", string.Join(", ", offer.Amenities ?? new ObservableCollection<string>()),
                };
                return Results.File(Pdf.Make("Membership agreement (preview)", lines), "application/pdf", "agreement-preview.pdf");
            }
        });
        member.MapPost(MobileServiceRoutes.UpgradeMembership, async (HttpContext ctx, Store store, string galdalinMembershipId) =>
        {
            var offerId = (await Body<GaldalinMembershipUpgradeRequest>(ctx))?.GaldalinOfferId;
            lock (store)
            {
                var me = Caller(ctx);
                var membership = me.Details.Memberships?.FirstOrDefault(m => m.GaldalinMembershipId == galdalinMembershipId);
                if (membership == null) return Error(404, "NOT_FOUND", "The member holds no such membership.");
                if (me.UpgradeIneligibleReason != null) return Error(409, "NOT_ELIGIBLE", me.UpgradeIneligibleReason);
                var offer = UpgradeOffers(store, membership).FirstOrDefault(o => o.Offer.GaldalinOfferId == offerId);
                if (offer == null) return Error(400, "OFFER_NOT_UPGRADABLE", "This offer is not an upgrade for the membership.");
                membership.DigitalExperience = Makes(offer.Offer.Details.DigitalExperience);
                if (me.Agreement != null)
                {
                    me.Agreement.MonthlyPreTaxAmount = Money(offer.Offer.Fees?.Standard?.Monthly?.Amount1);
                    me.Agreement.MembershipType = offer.Offer.Details.Category;
                }
                return Results.NoContent();
            }
        });

        member.MapGet(MobileServiceRoutes.GetUserReferrals, (HttpContext ctx, Store store, bool? autoReset) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                if (me.Referrals == null) return Error(404, "NOT_FOUND", "The member has no referral code.");
                if (autoReset == true && me.Referrals.UsagesRemaining <= 0) me.Referrals.UsagesRemaining = 5;
                return Auth.Json(me.Referrals);
            }
        });
        member.MapPost(MobileServiceRoutes.CreateReferralsForUser, (HttpContext ctx, Store store) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                if (me.Membership == null) return Error(403, "NOT_A_MEMBER", "Only a member can refer friends.");
                me.Referrals ??= new UserReferrals { ReferralCode = (me.GivenName ?? "FRIEND").ToUpperInvariant() + me.Id.Substring(2), Redemptions = 0, UsagesRemaining = 5 };
                return Results.NoContent();
            }
        });
        member.MapGet(MobileServiceRoutes.GetLoyaltyDashboardData, (HttpContext ctx, Store store) =>
        {
            lock (store)
            {
                var me = Caller(ctx);
                var key = me.Referrals == null ? "NO_REFERRAL_CODE" : me.ReferredUsers.Count == 0 ? "NO_REFERRALS" : me.ReferredUsers.Any(u => u.CurrentPromotion == true) ? "PROMOTION_EARNED" : "REFERRALS";
                return Auth.Json(new LoyaltyDashboardData { PromotionCtaKey = key, ReferredUsers = new ObservableCollection<BffReferredUser>(me.ReferredUsers.OrderByDescending(u => u.JoinDate)) });
            }
        });
    }

    /// <summary>Links the membership with this barcode to the caller when its ZIP and birth year match: one the
    /// caller holds (validated), or one no account holds yet (taken over).</summary>
    static IResult Link(HttpContext ctx, Store store, string barcode, string zip, string birthYear)
    {
        if (string.IsNullOrWhiteSpace(barcode) || string.IsNullOrWhiteSpace(zip) || string.IsNullOrWhiteSpace(birthYear))
            return Errors("Barcode, ZIP code and birth year are required.");
        barcode = barcode.Trim();
        lock (store)
        {
            var me = Caller(ctx);
            var own = me.Details.Memberships?.FirstOrDefault(m => m.AbcBarcode == barcode);
            var unlinked = own == null ? store.UnlinkedMemberships.FirstOrDefault(u => u.Membership.AbcBarcode == barcode) : null;
            if (own == null && unlinked == null)
                return Error(404, store.Accounts.Any(a => a.Details.Memberships?.Any(m => m.AbcBarcode == barcode) == true) ? "MEMBERSHIP_ALREADY_LINKED" : "MEMBERSHIP_NOT_FOUND", "No membership to link with this barcode.");
            var details = me.Details.User.MemberDetails;
            var (expectZip, expectBirth) = own != null ? (details?.Address?.ZipCode, details?.BirthDate) : (unlinked.ZipCode, (DateTime?)unlinked.BirthDate);
            if (!string.Equals(expectZip?.Trim(), zip.Trim(), StringComparison.OrdinalIgnoreCase) || expectBirth?.Year.ToString() != birthYear.Trim().Split('-', '/')[^1].PadLeft(4, ' ').Trim() && expectBirth?.Year.ToString() != birthYear.Trim()[..Math.Min(4, birthYear.Trim().Length)])
                return Error(400, "MEMBERSHIP_MISMATCH", "The ZIP code or birth date does not match the membership.");
            if (unlinked != null)
            {
                store.UnlinkedMemberships.Remove(unlinked);
                me.Details.Memberships ??= new ObservableCollection<BffMembership>();
                me.Details.Memberships.Clear();
                own = unlinked.Membership;
                me.Details.Memberships.Add(own);
                var memberDetails = me.Details.User.MemberDetails ??= new MemberDetails();
                memberDetails.BirthDate ??= unlinked.BirthDate;
                (memberDetails.Address ??= new Address()).ZipCode ??= unlinked.ZipCode;
            }
            own.ValidatedMembership = true;
            own.IsActive = true;
            me.Details.MemberStatus = BffUserDetailsMemberStatus.ACTIVE;
            return Auth.Json(new LinkMembershipResponse { GaldalinMembershipId = own.GaldalinMembershipId });
        }
    }

    /// <summary>Offers above the membership at its club: Classic -> Classic Plus / Black Card, Classic Plus -> Black Card,
    /// Black Card -> Black Card Plus, digital-only or trial -> any club membership.</summary>
    static IEnumerable<OfferRecord> UpgradeOffers(Store store, BffMembership membership)
    {
        var rank = (Func<DigitalExperience?, int>)(d => d switch
        {
            DigitalExperience.Digital_Only or DigitalExperience.TrialClassic or DigitalExperience.None => 0,
            DigitalExperience.Classic => 1,
            DigitalExperience.Classic_Plus => 2,
            DigitalExperience.Black_Card => 3,
            DigitalExperience.Black_Card_Plus => 4,
            _ => 5,
        });
        return store.Offers.Where(o => (membership.GaldalinClubId == null || o.ClubIds.Contains(membership.GaldalinClubId)) && rank(Makes(o.Offer.Details?.DigitalExperience)) > rank(membership.DigitalExperience) && rank(Makes(o.Offer.Details?.DigitalExperience)) < 5);
    }

    /// <summary>The membership an offer makes: the upgrade bundles (Classic upgrade, VA: Classic Plus; IAP: Black Card Plus) make the plan they bundle.</summary>
    static DigitalExperience? Makes(DigitalExperience? offer) => offer switch
    {
        DigitalExperience.ClassicUpgrade or DigitalExperience.VA => DigitalExperience.Classic_Plus,
        DigitalExperience.IAP => DigitalExperience.Black_Card_Plus,
        _ => offer,
    };

    /// <summary>The offer as served: its join address points at this server's checkout page.</summary>
    static BffMultipleOffer Offer(HttpContext ctx, OfferRecord record, string clubId)
    {
        var offer = Copy<BffMultipleOffer>(record.Offer);
        offer.GaldalinClubId = clubId ?? record.ClubIds.FirstOrDefault();
        offer.Details ??= new BffMultipleOfferDetails();
        offer.Details.JoinURL = offer.Details.GaldalinJoinURL = $"{Auth.Issuer(ctx)}join/{offer.GaldalinOfferId}?clubId={offer.GaldalinClubId}";
        return offer;
    }

    static decimal? Money(string amount) => decimal.TryParse(amount, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : null;

    static string Html(string text) => System.Net.WebUtility.HtmlEncode(text ?? "");

    static double Num(string text) => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : double.NaN;

    static DateTime? Date(string text) => DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var value) ? value : null;

    static T Copy<T>(object value) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
}
