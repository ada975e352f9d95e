/*
 * Shows a deprecation popup when the implementation finds one is needed; caller is optional and
 * defaults to null.
 */
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Interfaces
{
    public interface IDeprecationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ShowDeprecationPopupIfNeeded(object caller = null);
    }
}
