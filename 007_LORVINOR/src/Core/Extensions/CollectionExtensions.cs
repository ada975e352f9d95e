using System;
using System.Collections.Generic;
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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddRangeIfNotNull<T>(this List<T> list, IEnumerable<T> range)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
    {
    }

    /// <summary>
    /// Works on IList rather than IEnumerable, so the list can be visited by index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ForEachSafe<T>(this IList<T> list, Action<T> action)
    {
    }
}
