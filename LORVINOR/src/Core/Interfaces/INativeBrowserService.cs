namespace LORVINOR.OSDepend
{
    /// <summary>
    /// The platform's in-app browser, as Dependencies.NativeBrowser resolves it.
    /// </summary>
    public interface INativeBrowserService
    {
    }
}
