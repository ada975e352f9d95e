/*
 * Event arguments that carry the fetch state when remote configuration is received.
 */
using System;

namespace LORVINOR.Models
{
    public class RemoteConfigReceivedEventEventArgs : EventArgs
    {
        public RemoteConfigReceivedEventEventArgs(FetchState state)
        {
            State = state;
        }

        public FetchState State { get; private set; }
    }
}
