/*
 * Starts its own in-process backend on a free port through the ClubServer fixture, which xUnit
 * shares across the tests of this class but not with the app tests' server. Token gets an access
 * token from the token endpoint, by password grant for a member or by client credentials for the
 * app. Call sends an optional JSON body with an optional bearer token and answers the status code
 * and the parsed body. The tests use these to check club search, geocoding, occupancy, class
 * enrolment and support tickets, and call two model helpers directly. The enrolment test changes
 * the store, so the order of its requests matters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using LORVINOR.Models;
using LORVINOR.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>A backend replacement of its own for the club rules (the app's tests share theirs).</summary>
    public sealed class ClubServer : IDisposable
    {
        readonly WebApplication server;
        readonly HttpClient http;

        public ClubServer()
        {
            server = ServerHost.Build(new[] { "--urls", "http://127.0.0.1:0" });
            server.StartAsync().GetAwaiter().GetResult();
            // Port 0 lets the system pick a free port, and the real address is read back from the
            // started server. The trailing slash lets relative paths such as "oauth/token" append
            // to the address instead of replacing its last segment.
            http = new HttpClient { BaseAddress = new Uri(server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First() + "/") };
        }

        /// <summary>
        /// The store is resolved from the server's container on every read, so tests see and change
        /// live server state.
        /// </summary>
        public Store Store => server.Services.GetRequiredService<Store>();

        /// <summary>A member's access token (password sign-in), or the app's own (client credentials) without an email.</summary>
        public string Token(string email = null, string password = null)
        {
            // With no email, the form asks for the app's own service client by client credentials.
            // With an email, it uses the password grant with that email as the username.
            var form = email == null
                ? new Dictionary<string, string> { ["grant_type"] = "client_credentials", ["client_id"] = "lorvinor-app-service", ["client_secret"] = "lorvinor-host-secret" }
                : new Dictionary<string, string> { ["grant_type"] = "password", ["client_id"] = "lorvinor-app", ["username"] = email, ["password"] = password };
            // The response status is not checked, so a refused sign-in shows up only as a null
            // token from the missing "access_token".
            var response = http.PostAsync("oauth/token", new FormUrlEncodedContent(form)).GetAwaiter().GetResult();
            return (string)JObject.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult())["access_token"];
        }

        public (int Status, JToken Body) Call(HttpMethod method, string path, string token = null, object body = null)
        {
            var request = new HttpRequestMessage(method, path);
            if (token != null)
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            // The body is serialized by Newtonsoft, which keeps anonymous members' names as
            // written. The camelCase names used below therefore reach the server unchanged.
            if (body != null)
                request.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = http.SendAsync(request).GetAwaiter().GetResult();
            var text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            // An empty body, such as after a 204, comes back as null instead of failing to parse.
            return ((int)response.StatusCode, string.IsNullOrEmpty(text) ? null : JToken.Parse(text));
        }

        /// <summary>
        /// The server is stopped when xUnit disposes the fixture after the class's last test.
        /// </summary>
        public void Dispose() => server.StopAsync().GetAwaiter().GetResult();
    }

    /// <summary>
    /// One ClubServer instance serves every test in this class.
    /// </summary>
    public class ClubRulesTests : IClassFixture<ClubServer>
    {
        readonly ClubServer server;

        public ClubRulesTests(ClubServer server) => this.server = server;

        /// <summary>
        /// Searches with the app's own token and returns club ids in the server's order, so each
        /// assertion checks order as well as content.
        /// </summary>
        string[] Clubs(string query) =>
            server.Call(HttpMethod.Get, "api/v1/clubs?" + query, server.Token()).Body["clubs"].Select(c => (string)c["galdalinClubId"]).ToArray();

        [Fact]
        public void ClubsNearAPointComeNearestFirstWithinAHundredMilesAndATextAloneMatchesTheAddress()
        {
            // From this point, the three seeded clubs come back nearest first.
            Assert.Equal(new[] { "c-101", "c-102", "c-103" }, Clubs("lat=39.7817&long=-89.6501"));
            // The app sends the searched text with the geocoded point: the point decides.
            Assert.Equal(new[] { "c-103", "c-102", "c-101" }, Clubs("lat=39.6761&long=-89.7045&searchQuery=Chatham, Illinois, United States"));
            // A point far from every club returns nothing even with matching text, which shows
            // that the point, not the text, decides the search.
            Assert.Empty(Clubs("lat=61.2181&long=-149.9003&searchQuery=Anchorage"));
            // With no point, the text alone is matched against the club's address, here regardless
            // of case.
            Assert.Equal(new[] { "c-103" }, Clubs("searchQuery=chatham"));
            // A postal code is matched the same way.
            Assert.Equal(new[] { "c-102" }, Clubs("searchQuery=62711"));
        }

        [Fact]
        public void TheGeocoderFindsPlacesByNameOrFullNameWithinTheCountriesTypesAndLimitAsked()
        {
            // The geocoding path takes no token, and the query sits in the path before ".json".
            JToken[] Features(string query) => server.Call(HttpMethod.Get, "geocoding/v5/mapbox.places/" + query).Body["features"].ToArray();

            // A partial name matches exactly one place within the listed countries.
            var chat = Features("Chat.json?country=us,ca,do,pa");
            Assert.Equal("Chatham, Illinois, United States", (string)chat.Single()["place_name"]);
            // The full name a suggestion gives geocodes back to the place, longitude first.
            var sherman = Features(Uri.EscapeDataString("Sherman, Illinois, United States") + ".json");
            // The center is given longitude first, then latitude.
            Assert.Equal(new[] { -89.6048, 39.8936 }, sherman.Single()["center"].Select(c => (double)c));
            // The country filter hides a place whose country was not asked for.
            Assert.Empty(Features("Toronto.json?country=us"));
            Assert.Equal("Toronto, Ontario, CA", (string)Features("Toronto.json?country=us,ca").Single()["place_name"]);
            // One query returns three postcodes and no places, and a limit of 2 caps the same
            // query's results.
            Assert.Equal(3, Features("62.json?types=postcode").Length);
            Assert.Empty(Features("62.json?types=place"));
            Assert.Equal(2, Features("62.json?limit=2").Length);
            Assert.Empty(Features("Atlantis.json"));
        }

        [Fact]
        public void CapacityIsTheUsualCrowdAtTheClubsHourAndItsHistoryFollowsTheWeekday()
        {
            var token = server.Token("alex.rivera@example.com", "Classic#2024");
            var club = server.Store.FindClub("c-101");

            // The share of the 300 places that the usual visitors at the club's (Chicago) hour take.
            var hour = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/Chicago")).Hour;
            var (status, home) = server.Call(HttpMethod.Get, "api/v1/members/me/home-club?includeOccupancy=true", token);
            var later = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/Chicago")).Hour;
            Assert.Equal(200, status);
            Assert.Equal("c-101", (string)home["galdalinClubId"]);
            Assert.Contains((int)home["occupancyPercentage"], new[] { club.VisitsByHour[hour] * 100 / 300, club.VisitsByHour[later] * 100 / 300 });
            // Without includeOccupancy, the field is left out.
            Assert.Null(server.Call(HttpMethod.Get, "api/v1/clubs/c-101", token).Body["occupancyPercentage"]);
            // An unknown club gives 404 even when occupancy is asked for.
            Assert.Equal(404, server.Call(HttpMethod.Get, "api/v1/clubs/c-999?includeOccupancy=true", token).Status);

            var history = server.Call(HttpMethod.Get, "api/v1/clubs/c-101/capacity-history", token).Body;
            Assert.Equal(300, (int)history["maxCapacity"]);
            // 7 * 24 = 168 entries means one entry for each weekday and hour.
            Assert.Equal(7 * 24, history["crowdHistory"].Count());
            // Visits are read as doubles because the history can hold fractions such as 0.6.
            double Visits(string day, int hour) => (double)history["crowdHistory"].Single(h => (string)h["weekDay"] == day && (int)h["hourOfDay"] == hour)["visits"];
            Assert.Equal(121, Visits("MONDAY", 18));
            Assert.Equal(66, Visits("SUNDAY", 18));
            Assert.Equal(0.6, Visits("SUNDAY", 1));
        }

        [Fact]
        public void EnrolmentTakesAPlaceOnceInAnOpenClassOfTheMembersOwnMembershipAndUnenrolmentGivesItBack()
        {
            var carlos = server.Token("carlos.diaz@example.com", "BlackCard#2024");
            var alex = server.Token("alex.rivera@example.com", "Classic#2024");
            // The window starts tomorrow, so every listed class is still to come and none is
            // refused as already started.
            var from = DateTime.Today.AddDays(1);
            var schedule = server.Call(HttpMethod.Get, $"api/v1/clubs/c-101/classes?startDate={from:yyyy-MM-dd}&endDate={from.AddDays(6):yyyy-MM-dd}", carlos).Body["classes"];
            // The seed must give this week both a class with places left and a full one.
            var open = schedule.First(c => (int)c["attendees"]["current"] < (int)c["attendees"]["max"]);
            var full = schedule.First(c => (int)c["attendees"]["current"] >= (int)c["attendees"]["max"]);
            var id = (string)open["abcClassId"];
            object Enrolment(string classId, string membership = null) => new { abcEventId = classId, galdalinMembershipId = membership };
            // Lists only the classes the given membership is enrolled in.
            JToken Mine(string token, string membership) =>
                server.Call(HttpMethod.Get, $"api/v1/clubs/c-101/classes?startDate={from:yyyy-MM-dd}&endDate={from.AddDays(6):yyyy-MM-dd}&attendee={membership}", token).Body["classes"];

            Assert.Equal(204, server.Call(HttpMethod.Post, "api/v1/clubs/c-101/enrollment", carlos, Enrolment(id, "m-5003")).Status);
            var mine = Mine(carlos, "m-5003").Single();
            Assert.Equal(id, (string)mine["abcClassId"]);
            // Enrolling takes exactly one place from the class.
            Assert.Equal((int)open["attendees"]["current"] + 1, (int)mine["attendees"]["current"]);
            // The other member's membership lists nothing, so enrolment belongs to one membership.
            Assert.Empty(Mine(alex, "m-5001"));

            // A second enrolment in the same class is refused, so a place is taken only once.
            Assert.Equal("ALREADY_ENROLLED", (string)server.Call(HttpMethod.Post, "api/v1/clubs/c-101/enrollment", carlos, Enrolment(id, "m-5003")).Body["code"]);
            // A member cannot enrol another member's membership.
            Assert.Equal(403, server.Call(HttpMethod.Post, "api/v1/clubs/c-101/enrollment", alex, Enrolment(id, "m-5003")).Status);
            Assert.Equal("CLASS_FULL", (string)server.Call(HttpMethod.Post, "api/v1/clubs/c-101/enrollment", carlos, Enrolment((string)full["abcClassId"], "m-5003")).Body["code"]);
            // A past session is taken straight from the store, from between six days ago and
            // yesterday.
            var past = server.Store.Sessions(server.Store.FindClub("c-101"), DateTime.Today.AddDays(-6), DateTime.Today.AddDays(-1)).First().SessionId;
            Assert.Equal("CLASS_STARTED", (string)server.Call(HttpMethod.Post, "api/v1/clubs/c-101/enrollment", carlos, Enrolment(past, "m-5003")).Body["code"]);
            // A well-formed but unknown class id gives 404.
            Assert.Equal(404, server.Call(HttpMethod.Post, "api/v1/clubs/c-101/enrollment", carlos, Enrolment("c-101-k9-20300101", "m-5003")).Status);

            // Unenrolment empties the listing, and a repeated unenrolment is refused with its own
            // code.
            Assert.Equal(204, server.Call(HttpMethod.Post, "api/v1/clubs/c-101/unenrollment", carlos, Enrolment(id, "m-5003")).Status);
            Assert.Empty(Mine(carlos, "m-5003"));
            Assert.Equal("NOT_ENROLLED", (string)server.Call(HttpMethod.Post, "api/v1/clubs/c-101/unenrollment", carlos, Enrolment(id, "m-5003")).Body["code"]);
        }

        [Fact]
        public void ASupportTicketNeedsNamesAValidEmailARequestTypeAndADescriptionAndIsStored()
        {
            var ticket = new JObject { ["firstName"] = "Dana", ["lastName"] = "Kim", ["email"] = "dana.kim@example.com", ["requestType"] = "LOGIN_PROBLEM", ["description"] = "The app logs me out." };
            // Each required field is removed in turn. No token is sent, so the ticket endpoint
            // answers anonymous calls.
            foreach (var field in new[] { "firstName", "lastName", "email", "requestType", "description" })
            {
                var missing = (JObject)ticket.DeepClone();
                missing.Remove(field);
                var (status, body) = server.Call(HttpMethod.Post, "api/v1/support/tickets", body: missing);
                Assert.Equal(400, status);
                Assert.Contains("are required", (string)body["errors"][0]["message"]);
            }
            var badEmail = (JObject)ticket.DeepClone();
            // An email without a domain is refused as well.
            badEmail["email"] = "dana.kim";
            Assert.Equal(400, server.Call(HttpMethod.Post, "api/v1/support/tickets", body: badEmail).Status);

            var created = server.Call(HttpMethod.Post, "api/v1/support/tickets", body: ticket);
            // A stored ticket gets an id starting with "t-" and keeps the email and description
            // sent.
            Assert.Equal(201, created.Status);
            Assert.StartsWith("t-", (string)created.Body["ticketId"]);
            Assert.Contains(server.Store.Tickets, t => t.Email == "dana.kim@example.com" && t.Description == "The app logs me out.");
        }

        [Fact]
        public void AClubsCountryCodeReadsAsTheCountrysName()
        {
            Assert.Equal("United States", ClubServiceDTOExtensions.GetCountryByCode("US"));
            Assert.Equal("Canada", ClubServiceDTOExtensions.GetCountryByCode("CA"));
            // A code no region has, or a lower-case one, comes back as it is.
            Assert.Equal("XX", ClubServiceDTOExtensions.GetCountryByCode("XX"));
            // Lookup is case-sensitive, so a lower-case code comes back unchanged.
            Assert.Equal("us", ClubServiceDTOExtensions.GetCountryByCode("us"));
        }

        [Fact]
        public void OffersWithoutAFeeOrDetailsSortByDigitalExperienceAsHavingNone()
        {
            // An offer made without an experience has no Details at all, not empty Details.
            Models.DTO.GALDALIN.MobileService.BffMultipleOffer Offer(string id, Models.DTO.GALDALIN.MobileService.DigitalExperience? experience) => new Models.DTO.GALDALIN.MobileService.BffMultipleOffer
            {
                GaldalinOfferId = id,
                Details = experience == null ? null : new Models.DTO.GALDALIN.MobileService.BffMultipleOfferDetails { DigitalExperience = experience },
            };
            var offers = new[] { Offer("black", Models.DTO.GALDALIN.MobileService.DigitalExperience.Black_Card), Offer("none", null), Offer("classic", Models.DTO.GALDALIN.MobileService.DigitalExperience.Classic) };
            // Sorting descending puts Black_Card before Classic and the offer without details
            // last, so the comparer ranks missing details lowest.
            Assert.Equal(new[] { "black", "classic", "none" }, offers.OrderByDescending(o => o, new BffMultipleOfferComparer()).Select(o => o.GaldalinOfferId));
        }
    }
}
