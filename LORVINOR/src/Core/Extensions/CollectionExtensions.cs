using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

/// <summary>
/// List and sequence helpers for use as extension methods.
/// </summary>
public static class CollectionExtensions
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Reset<T>(this List<T> list, IEnumerable<T> range)
    {
        list.Clear();
        list.AddRangeIfNotNull(range);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddRangeIfNotNull<T>(this List<T> list, IEnumerable<T> range)
    {
        if (range != null)
            list.AddRange(range);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
    {
        foreach (var item in enumeration)
            action(item);
    }

    /// <summary>
    /// Works on IList rather than IEnumerable, so the list can be visited by index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ForEachSafe<T>(this IList<T> list, Action<T> action)
    {
        for (var i = list.Count - 1; i >= 0; i--)
            if (i < list.Count)
                action(list[i]);
    }

    /// <summary>
    /// An empty sequence in place of null, so callers can enumerate without a null check.
    /// </summary>
    public static IEnumerable<T> AsNotNull<T>(this IEnumerable<T> enumeration) => enumeration ?? Enumerable.Empty<T>();

    /// <summary>A copy of the items, leaving out the first <paramref name="skip"/>, so the source may change meanwhile.</summary>
    public static List<T> Clone<T>(this IEnumerable<T> enumeration, int skip = 0) => enumeration.Skip(skip).ToList();

    public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumeration) => enumeration == null || !enumeration.Any();
}
