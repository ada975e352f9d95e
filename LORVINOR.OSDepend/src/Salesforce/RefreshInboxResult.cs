/*
 * Outcome of an inbox refresh: a new-message flag, the unread count and a server-refresh flag.
 */
namespace LORVINOR.OSDepend.Salesforce
{
    public class RefreshInboxResult
    {
        public bool HasNewMessages { get; set; }
        public int UnreadMessageCount { get; set; }
        public bool RefreshedFromServer { get; set; }
    }
}
