namespace LORVINOR.Forms
{
    /// <summary>
    /// The activity log's tabs, in tab index order.
    /// </summary>
    public enum WorkoutPlaceTab
    {
        Gym,
        Other
    }
}
