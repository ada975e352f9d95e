using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

/// <summary>
/// Holder for string extension methods.
/// </summary>
public static class StringExtensions
{
}
