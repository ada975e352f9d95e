using System;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

/// <summary>
/// Holder for date and time extension methods.
/// </summary>
public static class DateTimeExtensions
{
    /// <summary>
    /// The same wall-clock time, read as a time at the given offset (e.g. a club's): 9:00 with -05:00 gives 9:00-05:00.
    /// </summary>
    public static DateTimeOffset LocalDateTimeToDateTimeOffset(this DateTime localDateTime, TimeSpan offset)
        => new DateTimeOffset(DateTime.SpecifyKind(localDateTime, DateTimeKind.Unspecified), offset);

    /// <summary>
    /// The same wall-clock time, read as a time in the given time zone (its offset on that date).
    /// </summary>
    public static DateTimeOffset LocalDateTimeToDateTimeOffset(this DateTime localDateTime, TimeZoneInfo timeZone)
        => localDateTime.LocalDateTimeToDateTimeOffset(timeZone.GetUtcOffset(DateTime.SpecifyKind(localDateTime, DateTimeKind.Unspecified)));
}
