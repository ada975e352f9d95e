namespace LORVINOR.Core
{
    /// <summary>
    /// The sign-in flow FeatureAvailability.LoginFlowMode chooses; WebView names the same flow as Web.
    /// </summary>
    public enum LoginFlowMode
    {
        Guided,
        Native,
        Web,
        WebView = Web,
        GuidedPasscode,
        GuidedPasscodePreemptive,
        Manual
    }
}
