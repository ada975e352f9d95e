/*
 * Defines how the user's country is resolved. It offers a stored value, a value taken from the
 * device, and an async lookup that can force a refresh or check the user's locale. Each result is
 * paired with a CountryCodeSource that records where the country came from.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LORVINOR.Core.Interfaces;

public interface IUserLocationService
{
    /// <summary>
    /// A static field on the interface, so all callers share one list of four regions in this
    /// order: UK, IE, UnitedStates, Europe.
    /// </summary>
    public static IList<SupportedCountry> SupportedRegions = new List<SupportedCountry>()
    {
        new SupportedCountry(Country.UK),
        new SupportedCountry(Country.IE),
        new SupportedCountry(Country.UnitedStates),
        new SupportedCountry(Country.Europe),
    };

    (SupportedCountry country, CountryCodeSource confirmationSource) StoredCountryCode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    Task UpdateRegion(SupportedCountry country);

    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<(SupportedCountry country, CountryCodeSource confirmationSource)> GetUserCountryCode(bool forceRefresh = false, bool needCheckUserLocale = false);

    [MethodImpl(MethodImplOptions.NoInlining)]
    (SupportedCountry country, CountryCodeSource confirmationSource) GetDeviceCountryCode();
}
