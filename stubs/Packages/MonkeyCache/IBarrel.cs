// Stand-in for the MonkeyCache package: the cache contract (IBarrel) with the members the app calls.
using System;

namespace MonkeyCache
{
    /// <summary>A key/value cache whose entries are stored as JSON with an expiry time.</summary>
    public interface IBarrel
    {
        void Add<T>(string key, T data, TimeSpan expireIn);

        T Get<T>(string key);

        bool Exists(string key);

        /// <summary>True when the entry is past its expiry, or when there is no entry.</summary>
        bool IsExpired(string key);

        void Empty(params string[] key);

        void EmptyAll();

        void EmptyExpired();
    }
}
