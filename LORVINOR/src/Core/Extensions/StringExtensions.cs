using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

/// <summary>
/// Holder for string extension methods.
/// </summary>
public static class StringExtensions
{
    public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

    /// <summary>
    /// Null for a null or empty string, otherwise the string itself.
    /// </summary>
    public static string EmptyStringAsNull(this string value) => string.IsNullOrEmpty(value) ? null : value;

    /// <summary>
    /// The string cut to at most maxLength characters.
    /// </summary>
    public static string Limit(this string value, int maxLength) => value.Length > maxLength ? value.Substring(0, maxLength) : value;
}
