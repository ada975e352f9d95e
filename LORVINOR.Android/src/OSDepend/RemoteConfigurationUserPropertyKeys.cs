namespace LORVINOR.OSDepend
{
    /// <summary>
    /// The user properties remote configuration values can be targeted by; the member name is the
    /// property name sent.
    /// </summary>
    public enum RemoteConfigurationUserPropertyKeys
    {
        AppBuild,
        UserId,
        Culture
    }
}
