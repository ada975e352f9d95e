namespace LORVINOR.Core.Interfaces
{
    /// <summary>
    /// Where the country code came from; Undetermined means no source gave one.
    /// </summary>
    public enum CountryCodeSource
    {
        BffResolved,
        LocalStorage,
        Store,
        Locale,
        Undetermined
    }
}
