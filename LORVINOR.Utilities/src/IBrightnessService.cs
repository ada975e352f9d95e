namespace LORVINOR.Utilities
{
    /// <summary>
    /// Controls device display brightness.
    /// </summary>
    public interface IBrightnessService
    {
        /// <summary>
        /// Sets display brightness to provided amount.
        /// </summary>
        /// <param name="brightness">Value between 0 and 1, representing 0% - 100%</param>
        void SetBrightness(float brightness);
        /// <summary>
        /// Restores display brightness back to user-preference.
        /// </summary>
        void Restore();
    }
}
