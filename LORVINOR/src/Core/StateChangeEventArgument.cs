namespace LORVINOR.Core
{
    /// <summary>
    /// Event argument for state change triggers. Could include additional properties and functions in the future.
    /// </summary>
    public class StateChangeEventArgument
    {
        /// <summary>
        /// The state being changed to.
        /// </summary>
        public AppState State { get; set; }

        /// <summary>
        /// The link that started the change, if any; only this assembly can set it.
        /// </summary>
        public LinkIntent Link { get; internal set; }
    }
}
