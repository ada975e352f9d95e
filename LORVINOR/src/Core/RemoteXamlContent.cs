namespace LORVINOR.Core
{
    /// <summary>
    /// The remote XAML slots that BffRemoteXamlService maps to the user's CTA configuration.
    /// </summary>
    public enum RemoteXamlContent
    {
        HomeCTA,
        PromoCTA,
        HomeCTA_V2,
        ReferDashboardCTA
    }
}
