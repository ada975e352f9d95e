/*
 * Reads EnumHelperAttribute metadata off enum values. The first lookup for an enum type reflects
 * over all of its members once and caches a map from member name to attribute, so later calls are
 * dictionary lookups. DisplayName, ImageName and Value all read from that cache, and
 * GetAllDisplayNames runs every member of a type through DisplayName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

public static class EnumHelperExtensions
{
    private static readonly
        Dictionary<Type, Dictionary<string, EnumHelperAttribute>> _quickAttributeLookup;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EnumHelperExtensions()
    {
        _quickAttributeLookup = new Dictionary<Type, Dictionary<string, EnumHelperAttribute>>();
    }

    /// <summary>
    /// The member's EnumHelperAttribute, or null when the member has none.
    /// </summary>
    private static EnumHelperAttribute GetEnumHelper(Enum value)
    {
        var type = value.GetType();
        // Dictionary is not thread-safe, so both filling and reading the cache happen under this
        // lock.
        lock (_quickAttributeLookup)
        {
            if (!_quickAttributeLookup.TryGetValue(type, out var attributes))
                _quickAttributeLookup[type] = attributes = type.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .ToDictionary(field => field.Name, field => field.GetCustomAttribute<EnumHelperAttribute>());
            // An undefined value misses the map: (Gender)7 becomes "7" and yields null, so
            // DisplayName falls back to "7".
            return attributes.TryGetValue(value.ToString(), out var attribute) ? attribute : null;
        }
    }

    /// <summary>
    /// The member's DisplayName, or its name when no DisplayName is set.
    /// </summary>
    public static string DisplayName(this Enum value) => GetEnumHelper(value)?.DisplayName ?? value.ToString();

    public static string ImageName(this Enum value) => GetEnumHelper(value)?.ImageName;

    public static string Value(this Enum value) => GetEnumHelper(value)?.Value;

    public static List<string> GetAllDisplayNames<T>() where T : struct, Enum => Enum.GetValues<T>().Select(value => value.DisplayName()).ToList();
}
