/*
 * List and dictionary helpers: list adds that skip null, joining a projection into one string, and
 * AddOrUpdate overloads. Those overloads set entries through the indexer, so a new key is added
 * and an existing key is overwritten. All dictionary writes take one shared static lock, whatever
 * dictionary they target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace LORVINOR.Core.Extensions;

public static class GenericExtensions
{
    /// <summary>
    /// Shared by every dictionary; it guards only these writes, not reads made elsewhere.
    /// </summary>
    private static readonly Lock _locker = new();

    #region List

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddIfNotNull<T>(this List<T> list, T objectToInsert) where T : class
    {
        if (objectToInsert != null)
            list.Add(objectToInsert);
    }

    /// <summary>
    /// unmanaged makes T a non-nullable value type, so T? is Nullable&lt;T&gt; and null items are
    /// skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddIfHasValue<T>(this List<T> list, T? itemToInsert) where T : unmanaged
    {
        if (itemToInsert.HasValue)
            list.Add(itemToInsert.Value);
    }

    public static string ToListString<T>(this IEnumerable<T> items, string separator, Func<T, string> selector) => string.Join(separator, items.Select(selector));

    #endregion

    #region Dictionary

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddOrUpdate<T1, T2>(this IDictionary<T1, T2> dict, T1 key, T2 value) where T2 : class
    {
        lock (_locker)
            dict[key] = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddOrUpdate<T1, T2>(this IDictionary<T1, T2> dict, IDictionary<T1, T2> values)
        where T2 : class
    {
        // A null source is a no-op.
        if (values == null)
            return;
        lock (_locker)
            foreach (var pair in values)
                dict[pair.Key] = pair.Value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddOrUpdate<T1, T2>(this IDictionary<T1, string> dict, T1 key, IEnumerable<T2> list)
    {
        // A null list stores null under the key rather than removing it; [1, 2] is stored as
        // "1,2".
        lock (_locker)
            dict[key] = list == null ? null : string.Join(",", list);
    }

    /// <summary>
    /// The value under a key that may be missing: null when the key is null or not in the dictionary.
    /// </summary>
    public static TValue? Lookup<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey? key) where TKey : struct where TValue : struct
        => key.HasValue && dict.TryGetValue(key.Value, out var value) ? value : null;

    #endregion
}
