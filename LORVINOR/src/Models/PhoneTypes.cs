namespace LORVINOR.Models
{
    /// <summary>
    /// This enum lives in the LORVINOR.Models namespace even though its folder is Core/Constants.
    /// </summary>
    public enum PhoneTypes
    {
        iPhone,
        Android,
        Unknown
    }
}
