// Stand-in for the MonkeyCache.RealmDB package: a Barrel (IBarrel) that keeps each entry as JSON with its
// expiry in a realm file under the app's data folder, one file per ApplicationId (and per encryption key).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Realms;

namespace MonkeyCache
{
    /// <summary>One cache entry as it is stored in the realm.</summary>
    public class Banana : IRealmObject
    {
        [PrimaryKey]
        public string Id { get; set; }

        public string Contents { get; set; }

        public DateTimeOffset ExpirationDate { get; set; }
    }
}

namespace MonkeyCache.RealmDB
{
    /// <summary>Barrel.Current is called as Barrel.Current() or Barrel.Current(encryptionKey).</summary>
    public delegate IBarrel BarrelAccessor(string encryptionKey = null);

    public class Barrel : IBarrel
    {
        private static readonly Dictionary<string, Barrel> barrels = new Dictionary<string, Barrel>();

        /// <summary>Names the folder (inside the data folder) that holds the cache; set before the first Current().</summary>
        public static string ApplicationId { get; set; }

        public static readonly BarrelAccessor Current = Open;

        private readonly RealmConfiguration config;

        private Barrel(RealmConfiguration config)
        {
            this.config = config;
        }

        private static IBarrel Open(string encryptionKey)
        {
            if (string.IsNullOrWhiteSpace(ApplicationId))
                throw new ArgumentException("Barrel.ApplicationId must be set before the barrel is used.");

            byte[] key = encryptionKey == null ? null : SHA512.HashData(Encoding.UTF8.GetBytes(encryptionKey));
            var fileName = key == null ? "Barrel.realm" : $"Barrel-{Convert.ToHexString(SHA256.HashData(key), 0, 6)}.realm";
            var path = System.IO.Path.Combine(ApplicationId, fileName);
            lock (barrels)
            {
                if (!barrels.TryGetValue(path, out var barrel))
                {
                    barrel = new Barrel(new RealmConfiguration(path) { EncryptionKey = key });
                    barrels[path] = barrel;
                }
                return barrel;
            }
        }

        private Realm Realm => Realm.GetInstance(config);

        public void Add<T>(string key, T data, TimeSpan expireIn)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            var banana = new Banana
            {
                Id = key,
                Contents = JsonConvert.SerializeObject(data),
                ExpirationDate = DateTimeOffset.UtcNow.Add(expireIn)
            };
            var realm = Realm;
            realm.Write(() => realm.Add(banana, update: true));
        }

        public T Get<T>(string key)
        {
            var banana = Realm.Find<Banana>(key);
            return banana == null ? default(T) : JsonConvert.DeserializeObject<T>(banana.Contents);
        }

        public bool Exists(string key)
        {
            return Realm.Find<Banana>(key) != null;
        }

        public bool IsExpired(string key)
        {
            var banana = Realm.Find<Banana>(key);
            return banana == null || banana.ExpirationDate <= DateTimeOffset.UtcNow;
        }

        public void Empty(params string[] key)
        {
            Remove(b => key.Contains(b.Id));
        }

        public void EmptyAll()
        {
            Remove(b => true);
        }

        public void EmptyExpired()
        {
            var now = DateTimeOffset.UtcNow;
            Remove(b => b.ExpirationDate <= now);
        }

        private void Remove(Func<Banana, bool> match)
        {
            var realm = Realm;
            realm.Write(() =>
            {
                foreach (var banana in realm.All<Banana>().Where(match).ToList())
                    realm.Remove(banana);
            });
        }
    }
}
