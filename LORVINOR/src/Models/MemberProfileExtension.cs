/*
 * Declares MemberProfileExtension, a static class that has no members.
 */
using System.Linq.Expressions;
using LORVINOR.Core.Extensions;


namespace LORVINOR.Models
{
    public static class MemberProfileExtension
    {
    }
}
