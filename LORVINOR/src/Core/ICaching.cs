using System;
using System.Threading.Tasks;

namespace LORVINOR.Core
{
    /// <summary>
    /// Caching service.
    /// </summary>
    public interface ICaching
    {
        /// <summary>
        /// Gets from cache synchronously. It is good for some scenarios like
        /// retrieving some profile data for example where there is no need for
        /// async fetching and the whole view is designed to integrate data synchronously.
        /// </summary>
        /// <returns>The cached data.</returns>
        /// <param name="key">Key.</param>
        T GetFromCacheSynchronously<T>(string key) where T : class;

        /// <summary>
        /// Gets the data for a particular key.
        /// 
        /// Takes three params
        /// - A function that represents the fetch logic to be executed
        ///   when trying to download new content if cache item is not found or expired.
        /// 
        /// - An optional TimeSpan if the item should expire after a certain time, it
        ///   will then fetch a new item to replace the expired one with.
        /// 
        /// - A CacheRetrievalMode that determines how the data should be fetched. Available modes are:
        ///   
        ///   FetchAsyncAfterUsingCache:
        ///   If data is found in cache, it will return it right away
        ///   and will execute the fetch function transparently in the
        ///   background when done and will replace new data in cache.
        /// </summary>
        /// <returns>Task with Caching Response</returns>
        /// <param name="key">Key name.</param>
        /// <param name="fetchFunction">Function to be executed to download the data when item not found on cache or expired</param>
        /// <param name="expireIn">Expiry date.</param>
        /// <param name="retrievalMode">Retrieval mode.</param>
        /// /// <param name="saveMode">Define save mode.</param>
        /// /// <param name="asyncFetchCompleted">Notify when asyncronus fetch is completed</param>
        Task<CachingResponse<T>> Get<T>(string key,
                                                       Func<Task<T>> fetchFunction,
                                                       TimeSpan? expireIn = null,
                                                       CacheRetrievalMode retrievalMode = CacheRetrievalMode.UseCache,
                                                       CacheSaveMode saveMode = CacheSaveMode.Save,
                                                       Action<CachingResponse<T>> asyncFetchCompleted = null,
                                                       bool trackFetchExceptions = true) where T : class;

        /// <summary>
        /// Stores the data in cache.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        /// <param name="expireIn">Expire in.</param>
        void Set<T>(string key, T data, TimeSpan expireIn);

        /// <summary>
        /// Clears all keys stored on cache.
        /// </summary>
        void ClearAll();

        /// <summary>
        /// Cleans expired cache keys.
        /// </summary>
        void CleanUp();

        /// <summary>
        /// Determines whether the specified key exists.
        /// </summary>
        /// <returns><c>true</c> if this instance exists the specified key; otherwise, <c>false</c>.</returns>
        /// <param name="key">Key.</param>
        bool Exists(string key);

        /// <summary>
        /// Empty the specified keys.
        /// </summary>
        /// <param name="keys">Keys.</param>
        void Empty(params string[] keys);

        /// <summary>
        /// Set the encryption key to be used on cache
        /// </summary>
        /// <param name="key">Key.</param>
        void SetEncryptionKey(string key);

	    /// <summary>
	    /// Reports whether the entry for the key has passed its expiry time.
	    /// </summary>
	    bool IsExpired(string key);

    }
}
