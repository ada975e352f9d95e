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
        Undetermined,
        // The sources the Android head's store service reports: the SIM card's country, the default
        // locale's, or none.
        SIM,
        Default,
        Error
    }
}
