namespace LORVINOR.Core
{
    /// <summary>
    /// The state a wearable source is in, kept across launches by BaseSource.
    /// </summary>
    public enum WearableSourceState
    {
        Disabled,
        DisabledByUser,
        Enabled,
        /// <summary>
        /// Settings turns a source on with Enabled, and FitbitSource keeps its client only for
        /// PermitionsGranted: the two name the same state.
        /// </summary>
        PermitionsGranted = Enabled
    }
}
