namespace LORVINOR.OSDepend
{
    /// <summary>
    /// Whether a guided workout is showing an exercise (the video plays) or a rest.
    /// </summary>
    public enum WorkoutStatus
    {
        Rest,
        Playing
    }
}
