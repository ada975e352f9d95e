namespace LORVINOR.Core
{
    /// <summary>
    /// Only these two states are defined.
    /// </summary>
    public enum SecurityCheckStatus
    {
        NotStarted,
        Failed
    }
}
