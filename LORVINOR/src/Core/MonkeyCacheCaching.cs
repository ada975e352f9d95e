using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    /// <inheritdoc cref="ICaching" />
    /// <summary>
    ///     MonkeyCache adapter for <see cref="ICaching"/> service.
    /// </summary>
    public class MonkeyCacheCaching : ICaching
    {
        /// <summary>
        ///     Lock guarding the lazy creation of the cache.
        /// </summary>
        private object cacheLock = new object();

        /// <inheritdoc />
        /// <summary>
        /// Creates a new instance of <see cref="T:LORVINOR.Core.MonkeyCacheCaching" />.
        /// </summary>
        /// <param name="applicationId">A unique application ID string that is used to identify the domain
        /// where to store the cache.</param>
        public MonkeyCacheCaching(string applicationId)
        {
            // The application ID must be set before the first access to Cache, because
            // Barrel.Current() picks its storage from it.
            MonkeyCache.RealmDB.Barrel.ApplicationId = applicationId;
        }

        /// <summary>
        ///     Gets the cache.
        /// </summary>
        /// <value>The cache.</value>
        private MonkeyCache.IBarrel cache;

        private MonkeyCache.IBarrel Cache
        {
            get
            {
                lock(cacheLock)
                {
                    if(cache != null)
                        return cache;

                    cache = MonkeyCache.RealmDB.Barrel.Current();
                    return cache;
                }
            }
        }

        /// <summary>
        /// Sets a new encryption key for the current application cache.
        /// </summary>
        /// <param name="key"></param>
        public void SetEncryptionKey(string key)
        {
            // Replaces the cached barrel directly, so later calls through Cache use the keyed
            // barrel instead of creating the default one.
            cache = MonkeyCache.RealmDB.Barrel.Current(key);
        }

        /// <summary>
        /// Gets the default expiration timespan to be used by the <see cref="ICaching"/> service <see cref="ICaching.Get{T}"/>,
        /// if no <see cref="Nullable{TimeSpan}"/> is specified for the <see cref="ICaching.Get{T}"/> expireIn parameter.
        /// </summary>
        /// <value>The default expiration timespan.</value>
        private TimeSpan DefaultExpirationTimespan => TimeSpan.FromMinutes(30);

        /// <summary>
        /// Generates a key from the specified <paramref name="uniqueKey"/> and <paramref name="type"/> that should be used when interacting with <see cref="ICaching"/>.
        /// </summary>
        /// <returns>The cache key.</returns>
        /// <param name="uniqueKey">Unique key.</param>
        /// <param name="type">Type.</param>
        /// <param name="version">A Cache State version, used to invalidate old data.</param>
        public static string GetCacheKey(string uniqueKey, Type type = null, int version = 1)
        {
            // The type is part of the key, so two types sharing a uniqueKey and version map to
            // separate entries; bumping version makes older entries unreachable.
            return $"GeneratedCache_{uniqueKey}_{type?.FullName}_v{version}";
        }

        /// <inheritdoc/>
        public T GetFromCacheSynchronously<T>(string key) where T : class
        {
            // Returns null both for an expired entry and for a missing one, so callers cannot tell
            // the two apart.
            if(!Cache.IsExpired(key))
            {
                var obj = Cache.Get<T>(key);
                if(obj != default(T))
                    return obj;
            }
            return default(T);
        }

        /// <inheritdoc/>
        public async Task<CachingResponse<T>> Get<T>(string key, Func<Task<T>> fetchFunction, TimeSpan? expireIn = default(TimeSpan?), CacheRetrievalMode retrievalMode = CacheRetrievalMode.UseCache, CacheSaveMode saveMode = CacheSaveMode.Save, Action<CachingResponse<T>> asyncFetchCompleted = null, bool trackFetchExceptions = true) where T : class
        {
            T fetchedValue;
            T cacheVal = default(T);
            fetchedValue = default(T);

            TimeSpan expireInNormalized = expireIn ?? DefaultExpirationTimespan;

            // ForceRefresh skips the cache read entirely, so cacheVal stays null and control
            // always falls through to the fetch.
            if(retrievalMode != CacheRetrievalMode.ForceRefresh)
            {
                // FetchAsyncAfterExpiredCache reads even an expired entry, so stale data can be
                // shown while a fresh copy is fetched.
                if(!Cache.IsExpired(key) || retrievalMode == CacheRetrievalMode.FetchAsyncAfterExpiredCache)
                {
                    try
                    {
                        // A read that throws is logged and treated as a miss, so it falls through
                        // to the fetch below.
                        cacheVal = Cache.Get<T>(key);
                    }
                    catch(Exception e)
                    {
                        Logger.Current.Error(e);
                        cacheVal = default(T);
                    }
                }
            }

            if(cacheVal != default(T))
            {
                // Expiry is checked again here because the status and the decision to start a
                // background fetch depend on it.
                var isExpired = Cache.IsExpired(key);
                if(retrievalMode == CacheRetrievalMode.FetchAsyncAfterUsingCache || (retrievalMode == CacheRetrievalMode.FetchAsyncAfterExpiredCache && isExpired))
                {
                    // The task is not awaited: the cached value returns at once and the fresh
                    // result reaches the caller only through asyncFetchCompleted.
                    Task task = Task.Run(async () =>
                    {
                        // fetchFunction is not null-checked on this path; with a cached hit and a
                        // null function the background task faults and reports through the
                        // continuation.
                        fetchedValue = await fetchFunction();

                        if(saveMode == CacheSaveMode.Save)
                            Set(key, fetchedValue, expireInNormalized);

                        asyncFetchCompleted?.Invoke(new CachingResponse<T>(fetchedValue, CachingResponse.Status.Fetched));
                    }).ContinueWith((arg) =>
                    {
                        if(arg.Exception != null)
                        {
                            //should never throw, fetchFunction has to catch and parse this somehow
                            Logger.Current.Error(arg.Exception);

                            if(trackFetchExceptions)
                            {
                                Analytics.Current.TrackException(arg.Exception);
                            }

                            asyncFetchCompleted?.Invoke(new CachingResponse<T>(default(T), CachingResponse.Status.Error, arg.Exception));
                        }
                    }, TaskContinuationOptions.OnlyOnFaulted);
                }

                return new CachingResponse<T>(cacheVal, ConvertCachingResponseEnum(retrievalMode, isExpired));
            }

            // Reached on a cache miss, on ForceRefresh, or when the read failed.
            if(fetchFunction != null)
            {
                try
                {
                    fetchedValue = await fetchFunction();
                    // The fetched value is saved even when it is null.
                    if(saveMode == CacheSaveMode.Save)
                        Set<T>(key, fetchedValue, expireInNormalized);

                    return new CachingResponse<T>(fetchedValue, CachingResponse.Status.Fetched);
                }
                catch(Exception e)
                {
                    Logger.Current.Error(e);

                    if(trackFetchExceptions)
                    {
                        Analytics.Current.TrackException(e);
                    }
                    return new CachingResponse<T>(default(T), CachingResponse.Status.Error, e);
                }                
            }

            // A miss with no fetch function returns an Error response rather than throwing.
            return new CachingResponse<T>(default(T), CachingResponse.Status.Error, new Exception($"Item not found in cache, and no fetch function was provided."));
        }

        /// <inheritdoc cref="ICaching.Set{T}"/>
        public void Set<T>(string key, T data, TimeSpan expireIn)
        {
            Cache.Add(key, data, expireIn);
        }

        /// <inheritdoc cref="ICaching.ClearAll"/>
        public void ClearAll()
        {
            Cache.EmptyAll();
        }

        /// <inheritdoc cref="ICaching.CleanUp"/>
        public void CleanUp()
        {
            Cache.EmptyExpired();
        }

        /// <inheritdoc cref="ICaching.Exists"/>
        public bool Exists(string key)
        {
            return Cache.Exists(key);
        }

        /// <inheritdoc cref="ICaching.Empty"/>
        public void Empty(params string[] keys)
        {
            Cache.Empty(keys);
        }

        /// <inheritdoc cref="ICaching.IsExpired"/>
        public bool IsExpired(string key)
        {
            return Cache.IsExpired(key);
        }

        /// <summary>
        /// Converts <see cref="CacheRetrievalMode"/> and is cache expired into <see cref="CachingResponse.Status"/> enum.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="isExpired"></param>
        /// <returns></returns>
        private static CachingResponse.Status ConvertCachingResponseEnum(CacheRetrievalMode mode, bool isExpired)
        {
            switch(mode)
            {
                case CacheRetrievalMode.ForceRefresh:
                    return CachingResponse.Status.Fetched;

                case CacheRetrievalMode.UseCache:
                    return CachingResponse.Status.RetrievedFromCache;

                case CacheRetrievalMode.FetchAsyncAfterExpiredCache:
                    // With FetchAsyncAfterExpiredCache a fresh entry reports as a plain cache hit,
                    // since no background fetch was started.
                    return isExpired ? CachingResponse.Status.RetrievedFromExpiredCache : CachingResponse.Status.RetrievedFromCache;

                case CacheRetrievalMode.FetchAsyncAfterUsingCache:
                    return CachingResponse.Status.RetrievedFromCacheAndInitiatedFetch;

                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }
    }
}
