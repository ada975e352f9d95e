/*
 * Exposes a single read-only full address string for a place.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.DTO
{
    public interface IPlace
    {
        string FullAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
