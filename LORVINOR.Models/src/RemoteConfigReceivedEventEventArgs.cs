using System;

namespace LORVINOR.Models
{
    /// <summary>
    /// Carries the fetch state of a remote config event to its subscribers; the state is set once
    /// in the constructor and cannot change afterwards.
    /// </summary>
    public class RemoteConfigReceivedEventEventArgs : EventArgs
    {
        /// <summary>
        /// Maintains what types of actions we have received from remote config. 
        /// </summary>
        public FetchState State { get; private set; }

        /// <summary>
        /// Returns an RemoteConfigReceivedEventEventArgs object with the state information from the event.
        /// </summary>
        /// <param name="state">Holds the state information (which can include changes to values) of the received event.</param>
        public RemoteConfigReceivedEventEventArgs(FetchState state)
        {
            State = state;
        }
    }
}
