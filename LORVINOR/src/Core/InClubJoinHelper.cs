/*
 * Keeps an in-club join flag in the cache under one key, with an expiry read from configuration in
 * minutes. SaveClubJoinState replaces any stored entry. The two readers differ on a miss:
 * IsJoinFlowExecuted treats a missing or expired entry as already executed, while
 * GetInClubJoinFlag reports only whether an entry was found, ignoring its stored value.
 */
using LORVINOR.Models;
using LORVINOR.Utilities;
using System;
using System.Threading.Tasks;

namespace LORVINOR.Core
{
    public class InClubJoinHelper : IInClubJoinHelper
    {
        private readonly string CacheKey = "inClubJoin";
        private ICaching _caching;
        private IFeatureAvailability _featureAvailability;

        public InClubJoinHelper(ICaching caching, IFeatureAvailability featureAvailability)
        {
            _caching = caching;
            _featureAvailability = featureAvailability;
        }

        public void SaveClubJoinState(bool joinFlowExecuted = false)
        {
            // Emptying the key first means the new value and its fresh expiry replace any earlier
            // entry.
            _caching.Empty(CacheKey);
            var expireInMinutes = AppConfiguration.Current.Get(x => x.Settings.InClubJoinCacheExpirationTimeMin);
            _caching.Set(CacheKey, new InClubJoinModel { JoinFlowExecuted = joinFlowExecuted }, TimeSpan.FromMinutes(expireInMinutes));
        }

        public bool IsJoinFlowExecuted()
        {
            var inClubJoin = _caching.GetFromCacheSynchronously<InClubJoinModel>(CacheKey);
            return inClubJoin?.JoinFlowExecuted ?? true;
        }

        public async Task<bool> GetInClubJoinFlag()
        {
            // The factory supplies null with the Discard save mode, so a miss leaves nothing
            // stored and shows only through ResponseStatus.
            var inClubJoinData = await _caching.Get<InClubJoinModel>(CacheKey, () => Task.FromResult<InClubJoinModel>(null), saveMode: CacheSaveMode.Discard);
            return inClubJoinData.ResponseStatus == CachingResponse.Status.RetrievedFromCache;
        }

    }
}
