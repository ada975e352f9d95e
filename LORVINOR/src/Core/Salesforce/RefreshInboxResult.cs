
/*
 * Outcome of an inbox refresh: whether new messages arrived, the unread count and whether data
 * came from the server; setters only.
 */
namespace LORVINOR.Core.Salesforce
{
	public class RefreshInboxResult
	{
		private bool hasNewMessages;
		private int unreadMessageCount;
		private bool refreshedFromServer;

		public bool HasNewMessages { set => hasNewMessages = value; }
		public int UnreadMessageCount { set => unreadMessageCount = value; }
		public bool RefreshedFromServer { set => refreshedFromServer = value; }
	}
}
