using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

/// <summary>
/// Holder for date and time extension methods.
/// </summary>
public static class DateTimeExtensions
{
}
