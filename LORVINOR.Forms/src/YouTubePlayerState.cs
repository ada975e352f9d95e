namespace LORVINOR.Forms
{
    /// <summary>
    /// States the YouTube player page reports; Unstarted is the state before the first report.
    /// </summary>
    public enum YouTubePlayerState
    {
        Unstarted,
        Ended,
        Playing,
        Pause
    }
}
