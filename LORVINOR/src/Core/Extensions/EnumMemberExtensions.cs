/*
 * Static extension class in Core.Extensions that declares no members.
 */
namespace LORVINOR.Core.Extensions;

public static class EnumMemberExtensions
{
}
