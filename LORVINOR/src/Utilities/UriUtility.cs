namespace LORVINOR.Utilities
{
    /// <summary>
    /// A class that holds handy methods for dealing with Uris and urls
    /// </summary>
    public static class UriUtility
    {
    }
}
