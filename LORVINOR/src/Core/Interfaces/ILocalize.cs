/*
 * Device locale contract that returns the locale string the device reports and the current
 * CultureInfo.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.OSDepend
{
    public interface ILocalize
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetDeviceLocale();

        System.Globalization.CultureInfo GetCurrentCultureInfo();
    }
}
