namespace LORVINOR.Forms
{
    /// <summary>
    /// The quick "+N min" buttons of the new activity page: the activity log's button.
    /// </summary>
    public class QuickTrackActivityView : ActivityLogButton
    {
    }
}
