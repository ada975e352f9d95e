namespace LORVINOR.Forms
{
    /// <summary>
    /// constant positions of Dashboard objects
    /// </summary>
    public static class DashboardScrollViewPosition
    {
        /// <summary>
        /// Zero-based positions. Changing a value changes which dashboard object it refers to.
        /// </summary>
        public const int InboxMessages = 0;
        public const int QrCodeScanner = 1;
        public const int ActivitiesSummary = 2;
    }
}
