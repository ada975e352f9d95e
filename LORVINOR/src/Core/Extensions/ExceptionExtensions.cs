/*
 * Static class in Core.Extensions that declares no members.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

public static class ExceptionExtensions
{
}
