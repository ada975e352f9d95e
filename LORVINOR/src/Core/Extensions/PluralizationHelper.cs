/*
 * Holds a singular and a plural form of a word, fixed at construction in readonly fields.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

public class PluralizationHelper
{
    private readonly string _plural;
    private readonly string _singular;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PluralizationHelper(string singular, string plural)
    {
        _singular = singular;
        _plural = plural;
    }
}
