using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.OSDepend.Salesforce;

namespace LORVINOR.Core.AppInbox
{
    /// <summary>
    /// The member's marketing inbox: its messages, the unread count and the changes to them.
    /// </summary>
    public interface IAppInboxService
    {
        event EventHandler<AppInboxStateChangedEventArgs> AppInboxStateChanged;

        /// <summary>
        /// Empty when the marketing SDK started well; otherwise the status it reports.
        /// </summary>
        string InitStatus { get; }

        void RegisterUser(string userId);
        void Initialize(double liveCounterUpdateIntervalInMinutes);
        Task<List<InboxMessage>> GetInboxMessagesAsync();
        Task<int> GetUnreadMessagesCountAsync();
        Task DeleteInboxMessageAsync(string messageId);
        Task MarkInboxMessageReadAsync(InboxMessage message);
        void Logout();
    }
}
