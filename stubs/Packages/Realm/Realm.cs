// Stand-in for the Realm package (Realms): an object store kept in memory and saved as JSON to a file
// (AES-GCM encrypted when the configuration has a key) at the end of each write transaction.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Realms.Exceptions;

namespace Realms
{
    public class RealmConfiguration
    {
        /// <summary>A relative path (or none) is placed in the app's data folder: LORVINOR_DATA_DIR when set,
        /// otherwise a LORVINOR folder in the user's local application data.</summary>
        public RealmConfiguration(string optionalPath = null)
        {
            var dataDir = System.Environment.GetEnvironmentVariable("LORVINOR_DATA_DIR");
            if (string.IsNullOrEmpty(dataDir))
                dataDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "LORVINOR");
            DatabasePath = Path.GetFullPath(Path.Combine(dataDir, optionalPath ?? "default.realm"));
        }

        public string DatabasePath { get; }

        /// <summary>
        /// Kept but never read in this stub, whereas Realm compares it with the file's schema
        /// version to decide whether a migration must run.
        /// </summary>
        public ulong SchemaVersion { get; set; }

        /// <summary>64 bytes; the first 32 are the AES key of the file.</summary>
        public byte[] EncryptionKey { get; set; }
    }

    public class Realm : IDisposable
    {
        private readonly RealmStore store;

        private Realm(RealmConfiguration config, RealmStore store)
        {
            Config = config;
            this.store = store;
        }

        public RealmConfiguration Config { get; }

        /// <summary>Every instance for the same file shares one store, so a transaction begun on one
        /// instance is seen by another on the same thread.</summary>
        public static Realm GetInstance(RealmConfiguration config = null)
        {
            config = config ?? new RealmConfiguration();
            return new Realm(config, RealmStore.Open(config));
        }

        /// <summary>Runs the action as one transaction: saved to the file when it ends, undone when it throws.</summary>
        public void Write(Action action)
        {
            store.Write(action);
        }

        public T Add<T>(T obj, bool update = false) where T : IRealmObject
        {
            store.Add(obj, update);
            return obj;
        }

        public void Remove(IRealmObject obj)
        {
            store.Remove(obj);
        }

        public IQueryable<T> All<T>() where T : IRealmObject
        {
            // Gives a copy of the objects present at the call, unlike Realm, whose query results
            // are live and reflect later writes.
            return store.Objects(typeof(T)).Cast<T>().ToList().AsQueryable();
        }

        public T Find<T>(string primaryKey) where T : IRealmObject
        {
            return store.Objects(typeof(T)).Cast<T>().FirstOrDefault(o => primaryKey != null && primaryKey == RealmStore.KeyOf(o));
        }

        /// <summary>
        /// Does nothing in this stub; Realm's Dispose closes the instance, after which using it
        /// throws.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal sealed class RealmStore
    {
        private static readonly Dictionary<string, RealmStore> openStores = new Dictionary<string, RealmStore>();

        private static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new StoredPropertiesResolver() });

        private readonly string path;
        private readonly byte[] key;
        private JObject unread;
        private Dictionary<Type, List<object>> tables;
        private int writeDepth;
        private int writerThread;

        private RealmStore(string path, byte[] key)
        {
            this.path = path;
            this.key = key;
            Load();
        }

        internal bool InTransaction => writeDepth > 0 && writerThread == Environment.CurrentManagedThreadId;

        internal static RealmStore Open(RealmConfiguration config)
        {
            lock (openStores)
            {
                if (!openStores.TryGetValue(config.DatabasePath, out var store))
                {
                    store = new RealmStore(config.DatabasePath, config.EncryptionKey);
                    openStores[config.DatabasePath] = store;
                }
                else if (!(store.key ?? new byte[0]).SequenceEqual(config.EncryptionKey ?? new byte[0]))
                {
                    throw new RealmException($"Realm at {config.DatabasePath} is already open with another encryption key.");
                }
                return store;
            }
        }

        internal static string KeyOf(object obj)
        {
            var property = obj.GetType().GetProperties().FirstOrDefault(p => p.GetCustomAttribute<PrimaryKeyAttribute>() != null);
            return property?.GetValue(obj)?.ToString();
        }

        internal void Write(Action action)
        {
            Monitor.Enter(this);
            try
            {
                writeDepth++;
                writerThread = Environment.CurrentManagedThreadId;
                action();
                // Nested Write calls on one thread are allowed here and only the outermost one
                // saves, whereas Realm throws when a write transaction is begun while one is
                // already open.
                if (writeDepth == 1)
                    Save();
            }
            catch
            {
                if (writeDepth == 1)
                    Load();
                throw;
            }
            finally
            {
                writeDepth--;
                Monitor.Exit(this);
            }
        }

        internal void Add(object obj, bool update)
        {
            CheckTransaction();
            var table = Table(obj.GetType());
            if (table.Contains(obj))
                return;
            // An object of a class with a primary key replaces the stored one with the same key, a null key included.
            var key = KeyOf(obj);
            var hasKey = obj.GetType().GetProperties().Any(p => p.GetCustomAttribute<PrimaryKeyAttribute>() != null);
            var existing = !hasKey ? -1 : table.FindIndex(o => KeyOf(o) == key);
            if (existing >= 0 && !update)
                throw new RealmException($"An object of type {obj.GetType().Name} with primary key {key} is already stored.");
            // Objects are kept by reference and stay plain, so changing an added object outside a
            // write changes the store and is saved at the next write; in Realm the object becomes
            // managed and such a change throws.
            if (existing >= 0)
                table[existing] = obj;
            else
                table.Add(obj);
        }

        internal void Remove(object obj)
        {
            CheckTransaction();
            Table(obj.GetType()).Remove(obj);
        }

        internal List<object> Objects(Type type)
        {
            lock (this)
            {
                return Table(type).ToList();
            }
        }

        private void CheckTransaction()
        {
            if (!InTransaction)
                throw new RealmException("Objects can only be added or removed inside a write transaction.");
        }

        /// <summary>Objects of a type are read from the file the first time that type is asked for.</summary>
        private List<object> Table(Type type)
        {
            if (!tables.TryGetValue(type, out var table))
            {
                table = new List<object>();
                if (unread[type.FullName] is JArray stored)
                {
                    table.AddRange(stored.Select(item => item.ToObject(type, serializer)));
                    unread.Remove(type.FullName);
                }
                tables[type] = table;
            }
            return table;
        }

        private void Load()
        {
            tables = new Dictionary<Type, List<object>>();
            unread = new JObject();
            if (!File.Exists(path))
                return;
            try
            {
                var bytes = File.ReadAllBytes(path);
                unread = JObject.Parse(Encoding.UTF8.GetString(key == null ? bytes : Decrypt(bytes)));
            }
            catch (Exception e)
            {
                throw new RealmException($"Unable to open realm at {path}: the file is damaged or the encryption key is wrong.", e);
            }
        }

        private void Save()
        {
            var content = (JObject)unread.DeepClone();
            foreach (var table in tables)
                content[table.Key.FullName] = new JArray(table.Value.Select(o => JToken.FromObject(o, serializer)));
            var bytes = Encoding.UTF8.GetBytes(content.ToString(Formatting.None));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path + ".tmp", key == null ? bytes : Encrypt(bytes));
            File.Move(path + ".tmp", path, true);
        }

        private byte[] Encrypt(byte[] plain)
        {
            var nonce = RandomNumberGenerator.GetBytes(12);
            var tag = new byte[16];
            var cipher = new byte[plain.Length];
            // Only the first 32 key bytes are used and the key's length is never checked, whereas
            // Realm rejects any key that is not 64 bytes.
            using (var aes = new AesGcm(key.Take(32).ToArray(), 16))
                aes.Encrypt(nonce, plain, cipher, tag);
            return nonce.Concat(tag).Concat(cipher).ToArray();
        }

        private byte[] Decrypt(byte[] data)
        {
            var plain = new byte[data.Length - 28];
            using (var aes = new AesGcm(key.Take(32).ToArray(), 16))
                aes.Decrypt(data.AsSpan(0, 12), data.AsSpan(28), data.AsSpan(12, 16), plain);
            return plain;
        }

        /// <summary>Stores the public properties that can be read and written and are not [Ignored].</summary>
        private sealed class StoredPropertiesResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                return base.CreateProperties(type, memberSerialization)
                           .Where(p => p.Readable && p.Writable && p.AttributeProvider.GetAttributes(typeof(IgnoredAttribute), true).Count == 0)
                           .ToList();
            }
        }
    }
}
