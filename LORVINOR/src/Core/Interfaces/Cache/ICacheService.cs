/*
 * Declares the cache contract the app codes against: keyed reads and writes, expiry queries, and
 * removal of one entry, several entries or all of them. IEncryptedCacheService extends every
 * ICacheService member with an asynchronous Initialize step and an IsInitialized flag. The central
 * Get<T> overload takes a key and a delegate that produces the value as a Task<T>, and wraps its
 * result in CachingResponse<T>.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace LORVINOR.Core.Interfaces.Cache
{
    public interface ICacheService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        T GetFromCacheSynchronously<T>(string key) where T : class;

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearContainsKey(string key);

        /// <summary>
        /// The optional parameters default to no explicit expiry, CacheRetrievalMode.UseCache,
        /// CacheSaveMode.Save, no completion callback and trackFetchExceptions set to true; T must
        /// be a reference type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<CachingResponse<T>> Get<T>(
            string key,
            Func<Task<T>> fetchFunction,
            TimeSpan? expireIn = null,
            CacheRetrievalMode retrievalMode = CacheRetrievalMode.UseCache,
            CacheSaveMode saveMode = CacheSaveMode.Save,
            Action<CachingResponse<T>> asyncFetchCompleted = null,
            bool trackFetchExceptions = true) where T : class;

        [MethodImpl(MethodImplOptions.NoInlining)]
        T Get<T>(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Set<T>(string key, T data, TimeSpan expireIn);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearAll();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CleanUp();

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Exists(string key);

        /// <summary>
        /// Because keys is a params array, a call with no keys is allowed and passes an empty
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Empty(params string[] keys);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsExpired(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        DateTimeOffset? GetDateTimeToExpired(string key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        TimeSpan GetExpirationTime(string key, ExpirationTime defaultTime = ExpirationTime.Medium);
    }

    public interface IEncryptedCacheService : ICacheService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Initialize();

        bool IsInitialized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
