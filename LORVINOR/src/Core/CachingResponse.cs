/*
 * Wraps the result of a cache-backed lookup: the data, a Status and an optional exception. The
 * Status says whether the data came from the cache, from an expired cache, from the cache with a
 * new fetch started, from a fresh fetch, or whether the lookup failed. The non-generic base only
 * hosts the Status enum, so it can be written as CachingResponse.Status without a type argument.
 */
using System;
using LORVINOR.Models.DTO;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using MonkeyCache.RealmDB;
using Realms;
using System.Security.Cryptography;

namespace LORVINOR.Core
{
    public class CachingResponse
    {
        public enum Status
        {
            RetrievedFromCache,
            RetrievedFromExpiredCache,
            RetrievedFromCacheAndInitiatedFetch,
            Fetched,
            Error
        }

        public CachingResponse() { }
    }

    public class CachingResponse<T> : CachingResponse where T : class
    {
        public CachingResponse(T data, Status responseStatus, Exception error = null)
        {
            Data = data;
            ResponseStatus = responseStatus;
            Error = error;
        }

        public T Data { get; set; }
        public Status ResponseStatus { get; set; }
        public Exception Error { get; set; }
    }
}
