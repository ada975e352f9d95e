/*
 * Lets shared code call IWatchService on Android without a watch connection; callers of the two
 * refresh handlers must cope with a null dictionary.
 */
using System.Collections.Generic;
using LORVINOR.Core;
using LORVINOR.Forms;

namespace LORVINOR.Android
{
    /// <summary>
    /// On Android every watch call does nothing, and both refresh requests return null.
    /// </summary>
    public class WatchService : IWatchService
    {
        /// <summary>
        /// Indexing this result without a null check throws NullReferenceException.
        /// </summary>
        public Dictionary<string,object> HandleKeytagRefreshRequest() { return null; }
        public Dictionary<string, object> HandleDefaultWatchSettingsRefreshRequest() { return null; }
        /// <summary>
        /// Both overloads, with or without keytag and date, ignore every argument.
        /// </summary>
        public void SendKeytagToWatch() { }
        public void SendLogoutToWatch() { }
        /// <summary>
        /// Incoming messages and app contexts are dropped unread, even when null.
        /// </summary>
        public void HandleMessageReceivedFromWatch(Dictionary<string, object> message) { }
        public void SendKeytagToWatch(string keytag, System.DateTime expirationDate) { }
        public void SendErrorToWatch(string errorMessage) { }
        public void HandleAppContextReceivedFromWatch(Dictionary<string, object> appContext) { }
        public void SendDefaultSettingsToWatch(string text) { }
        public void SendKeytagAvailability(bool isAvailable) { }
    }
}
