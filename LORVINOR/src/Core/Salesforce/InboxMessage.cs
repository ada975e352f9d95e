/*
 * Inbox message record whose fields are write-only from outside; only Orig, the source object
 * given to the constructor, can be read back.
 */
using System;

namespace LORVINOR.Core.Salesforce
{

	public class InboxMessage
	{
		private string id;
		private string subject;
		private DateTime startDate;
		private string url;
		private bool isRead;
		/// <summary>
		/// Set once, by the constructor through the private setter of Orig.
		/// </summary>
		private object orig;
		private string requestId;

		public InboxMessage(object orig)
		{
			Orig = orig;
		}

		public string Id { set => id = value; }
		public string Subject { set => subject = value; }
		public DateTime StartDate { set => startDate = value; }
		public string Url { set => url = value; }
		public bool IsRead { set => isRead = value; }
		public object Orig { get => orig; private set => orig = value; }
		public string RequestId { set => requestId = value; }
	}
}
