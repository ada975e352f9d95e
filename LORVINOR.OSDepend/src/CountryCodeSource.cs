/*
 * Names where a country code came from, with Undetermined when no source applies.
 */
namespace LORVINOR.OSDepend
{
    public enum CountryCodeSource
    {
        Sim,
        Locale,
        Store,
        Undetermined
    }
}
