namespace LORVINOR.Core
{
    /// <summary>
    /// SecurityCheckState runs the device check only for DEVICE_SECURITY_CHECK_REQUIRED.
    /// </summary>
    public enum SecurityCheckStatus
    {
        NotStarted,
        Failed,
        DEVICE_SECURITY_CHECK_REQUIRED
    }
}
