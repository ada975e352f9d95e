/*
 * Adds a two-argument AddOrUpdate that stores the value whether or not the key exists, replacing
 * any earlier value.
 */
using System.Collections.Concurrent;

namespace LORVINOR.Core.Extensions
{
    public static class ConcurrentDictionaryExtensions
    {
        public static void AddOrUpdate <TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, TValue value)
            => dictionary.AddOrUpdate(key, value, (oldKey, oldValue) => value);
    }
}
