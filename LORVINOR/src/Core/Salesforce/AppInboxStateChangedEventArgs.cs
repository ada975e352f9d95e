/*
 * Event data reporting how the inbox's unread and total message counts moved, holding the previous
 * and new value of each, all fixed at construction.
 */
using System;

namespace LORVINOR.Core.Salesforce
{
	public class AppInboxStateChangedEventArgs : EventArgs
	{
		private readonly int _previousUnreadMessagesCount;
		private readonly int _newUnreadMessagesCount;
		private readonly int _previousAllMessagesCount;
		private readonly int _newAllMessagesCount;

		/// <summary>
		/// Argument order is previous unread, new unread, previous total, new total; swapping two
		/// of these ints still compiles.
		/// </summary>
		public AppInboxStateChangedEventArgs(int previousUnreadMessagesCount, int newUnreadMessagesCount, int previousAllMessagesCount, int newAllMessagesCount)
		{
			_previousUnreadMessagesCount = previousUnreadMessagesCount;
			_newUnreadMessagesCount = newUnreadMessagesCount;
			_previousAllMessagesCount = previousAllMessagesCount;
			_newAllMessagesCount = newAllMessagesCount;
		}

		public int PreviousUnreadMessagesCount => _previousUnreadMessagesCount;

		public int NewUnreadMessagesCount => _newUnreadMessagesCount;

		public int PreviousAllMessagesCount => _previousAllMessagesCount;

		public int NewAllMessagesCount => _newAllMessagesCount;
	}
}
