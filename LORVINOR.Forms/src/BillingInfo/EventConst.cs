namespace LORVINOR.Forms
{
    /// <summary>
    /// Message names sent through MessagingCenter.
    /// </summary>
    public static class EventConst
    {
        public const string BackOnPage = nameof(BackOnPage);
    }
}
