using System;
using System.Collections.Generic;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Messages between the app and a paired watch, keyed by the member's keytag and its expiration
    /// date.
    /// </summary>
    public interface IWatchService
    {
        void SendKeytagToWatch(string keytag, DateTime expirationDate);
        /// <summary>
        /// Sends the signed-in member's current keytag (the service reads it itself).
        /// </summary>
        void SendKeytagToWatch();
        void SendErrorToWatch(string errorMessage);
        void SendLogoutToWatch();
        void HandleAppContextReceivedFromWatch(Dictionary<string, object> appContext);
        void SendDefaultSettingsToWatch(string text);
        void SendKeytagAvailability(bool isAvailable);

    }
}
