namespace LORVINOR.Models
{
    /// <summary>
    /// Represents the type of phone being used.
    /// </summary>
    public enum PhoneTypes
    {
        /// <summary>
        /// Phone platform in use; Unknown covers anything that is neither iPhone nor Android.
        /// </summary>
        iPhone,
        Android,
        Unknown
    }
}
