namespace LORVINOR.Forms
{
    /// <summary>
    /// Screen names that pages report to analytics when they appear.
    /// </summary>
    public static class ScreenNameConstants
    {
        public const string ClubDetailPage = "ClubDetailPage";
    }
}
