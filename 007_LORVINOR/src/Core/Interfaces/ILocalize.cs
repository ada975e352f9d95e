using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Interfaces
{
    /// <summary>
    /// Device locale as reported by the platform.
    /// </summary>
    public interface ILocalize
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetDeviceLocale();
    }
}
