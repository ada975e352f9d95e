/*
 * Checks three rules the billing and check-in history code rests on: the card type read from a
 * number's prefix and length, the signature check tying the seeded billing public key to the
 * configured billing key together with sealing data that only the store can open, and the check-in
 * history pages. Only the history test starts an AppSession, which sets process-wide environment
 * variables and shares one static server. The "app" collection therefore keeps it from running
 * alongside the other app tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using LORVINOR.Core;
using LORVINOR.Server;
using LORVINOR.Utilities;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>
    /// The rules the billing and check-in history jobs rest on: the card type the edit form reads from the number, the billing data that only
    /// the server whose key the billing key signed can open, and the check-in pages the infinite scroll asks for.
    /// </summary>
    [Collection("app")]
    public class BillingRulesTests
    {
        [Fact]
        public void TheCardTypeComesFromTheNumbersPrefixAndLength()
        {
            // Numbers of 16 and 13 digits both resolve to the same type, so the rule accepts more
            // than one length for that prefix.
            Assert.Equal(CreditCardType.Visa, CreditCardService.GetCardType("4111111111111111"));
            Assert.Equal(CreditCardType.Visa, CreditCardService.GetCardType("4222222222222"));
            Assert.Equal(CreditCardType.MasterCard, CreditCardService.GetCardType("5555555555554444"));
            Assert.Equal(CreditCardType.AmericanExpress, CreditCardService.GetCardType("378282246310005"));
            Assert.Equal(CreditCardType.Discover, CreditCardService.GetCardType("6011111111111117"));
            // Two different prefixes map to one type, so a type may own several prefixes.
            Assert.Equal(CreditCardType.Discover, CreditCardService.GetCardType("6500000000000002"));

            // Too short, a prefix no card type has, a Mastercard prefix out of 51-55, an Amex of 16 digits' prefix 35.
            foreach (var number in new[] { "411111111111", "1234567890123456", "5611111111111111", "3528000000000007" })
                Assert.Equal(CreditCardType.Unknown, CreditCardService.GetCardType(number));
        }

        [Fact]
        public void BillingDataOpensOnlyForTheServerWhoseKeyTheBillingKeySigned()
        {
            // The seed and settings are read straight from the output folder, so this test needs
            // no running server or app session.
            var store = Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")));
            // The verifier is built only from the settings' billing key, while the public key and
            // its signature come from the seed. If the two files fall out of step, the first
            // assertion fails.
            var encryption = new EncryptionService((string)settings["RemoteConfiguration"]["Environment_BillingInfoKey"]);

            Assert.True(encryption.VerifyPublicKey(store.BillingPublicKey, store.BillingKeySignature));

            // Another key offered with that signature, or the signature of other text, is refused.
            using var other = RSA.Create(2048);
            // A freshly made 2048-bit key is well formed but was never signed by the billing key.
            // Refusing it shows that the check ties the signature to this exact key, not just to
            // any valid key.
            var otherKey = Convert.ToBase64String(other.ExportSubjectPublicKeyInfo());
            Assert.False(encryption.VerifyPublicKey(otherKey, store.BillingKeySignature));
            // The right key text signed by the wrong key, with SHA-256 and PKCS#1 padding, must
            // also be refused.
            var signedByOther = Convert.ToBase64String(other.SignData(System.Text.Encoding.UTF8.GetBytes(store.BillingPublicKey), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            Assert.False(encryption.VerifyPublicKey(store.BillingPublicKey, signedByOther));
            // A null key must come back false rather than throw.
            Assert.False(encryption.VerifyPublicKey(null, store.BillingKeySignature));

            const string billing = "{\"PaymentMethodType\":\"CreditCard\",\"CreditCard\":{\"CreditCardAccountNumber\":\"4111111111111111\"}}";
            var sealedData = encryption.EncryptBillingData(billing, store.BillingPublicKey);
            // Even a four-digit run of the card number must not appear in the sealed text.
            Assert.DoesNotContain("4111", sealedData);
            Assert.Equal(billing, store.DecryptBilling(sealedData));

            // Sealed for another key, or changed on the way, it does not open.
            Assert.Null(store.DecryptBilling(encryption.EncryptBillingData(billing, otherKey)));
            // The sealed form has dot-separated parts whose third is base64 cipher text. Flipping
            // one bit of its first byte models a change in transit, and DecryptBilling must answer
            // null rather than throw, as it must for a string of only two parts.
            var parts = sealedData.Split('.');
            var cipher = Convert.FromBase64String(parts[2]);
            cipher[0] ^= 1;
            Assert.Null(store.DecryptBilling(string.Join(".", parts[0], parts[1], Convert.ToBase64String(cipher))));
            Assert.Null(store.DecryptBilling("not.sealed"));
        }

        [Fact]
        public void CheckInsComeNewestFirstInThePagesTheScrollAsksFor()
        {
            // Signing in makes Dependencies.GALDALINServices call the in-process server as this
            // member.
            using var app = new AppSession();
            app.SignIn("alex.rivera@example.com", "Classic#2024");
            var services = Dependencies.GALDALINServices;
            // The expected check-ins come from the seed's record of the same member, so the counts
            // follow the seed.
            var checkins = BillingTests.Seed().FindByEmail("alex.rivera@example.com").Checkins;
            // The range starts at midnight of the earliest check-in's day and ends at the latest
            // check-in's exact time, so the end has to be inclusive for the newest one to appear.
            var from = checkins.Min(c => c.DateTime).Date;
            var to = checkins.Max(c => c.DateTime);

            // Pages are numbered from one and hold ten check-ins each.
            var first = services.GetCheckInsHistoryAsync(from, to, 1, 10).GetAwaiter().GetResult().Result;
            var second = services.GetCheckInsHistoryAsync(from, to, 2, 10).GetAwaiter().GetResult().Result;
            var last = services.GetCheckInsHistoryAsync(from, to, 3, 10).GetAwaiter().GetResult().Result;

            // This passes only if the seed holds 20 to 30 check-ins. With 27, the pages hold 10,
            // 10 and 7, and only the third reports no next page.
            Assert.Equal(new[] { 10, 10, checkins.Count - 20 }, new[] { first.CheckIns.Count, second.CheckIns.Count, last.CheckIns.Count });
            Assert.True(first.HasNext);
            Assert.True(second.HasNext);
            Assert.False(last.HasNext);
            var all = first.CheckIns.Concat(second.CheckIns).Concat(last.CheckIns).Select(c => c.Date).ToList();
            // Sorting the joined pages newest first must leave them unchanged, so no page boundary
            // breaks the order.
            Assert.Equal(all.OrderByDescending(d => d), all);
            // As many distinct dates as seeded check-ins means no check-in is repeated across
            // pages.
            Assert.Equal(checkins.Count, all.Distinct().Count());
            Assert.Equal("Springfield Downtown", first.HomeClub);
        }

        [Fact]
        public void APageTheScrollAddsReachesTheListAsItsItems()
        {
            // The list starts with one item, so the test can show that AddRange appends rather
            // than replaces.
            var history = new LORVINOR.Forms.InfiniteScrollCollection<string> { "a" };
            System.Collections.IList added = null;
            history.CollectionChanged += (sender, e) => added = e.NewItems;

            // Select hands AddRange a lazily enumerated sequence rather than an array or list.
            history.AddRange(new[] { "b", "c" }.Select(x => x));

            Assert.Equal(new[] { "a", "b", "c" }, history);
            // Only the last event's items are kept, so both new items being there shows they
            // arrive in a single change notification.
            Assert.Equal(new[] { "b", "c" }, added.Cast<string>());
        }
    }
}
