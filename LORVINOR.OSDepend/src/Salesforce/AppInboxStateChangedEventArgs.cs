/*
 * Immutable before-and-after counts of unread and total inbox messages, sent with each inbox state
 * change.
 */
using System;

namespace LORVINOR.OSDepend.Salesforce
{
    public class AppInboxStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Arguments are paired by kind: previous then new unread, then previous then new total.
        /// Swapping them mislabels the counts without any error.
        /// </summary>
        public AppInboxStateChangedEventArgs(int previousUnreadMessagesCount, int newUnreadMessagesCount, int previousAllMessagesCount, int newAllMessagesCount)
        {
            this.PreviousUnreadMessagesCount = previousUnreadMessagesCount;
            this.NewUnreadMessagesCount = newUnreadMessagesCount;
            this.PreviousAllMessagesCount = previousAllMessagesCount;
            this.NewAllMessagesCount = newAllMessagesCount;
        }

        public int PreviousUnreadMessagesCount { get; }
        public int NewUnreadMessagesCount { get; }
        public int PreviousAllMessagesCount { get; }
        public int NewAllMessagesCount { get; }
    }
}
