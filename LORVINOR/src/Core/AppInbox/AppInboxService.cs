using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LORVINOR.Core.Extensions;
using LORVINOR.Core.Salesforce;
using LORVINOR.OSDepend;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Utilities;

namespace LORVINOR.Core.AppInbox
{
    /// <summary>
    /// The inbox over the Salesforce service: it registers the member, refreshes the inbox on a
    /// timer, keeps the app badge on the unread count and passes on the inbox changes.
    /// </summary>
    public class AppInboxService : IAppInboxService
    {
        private readonly ISalesforceService salesforceService;
        private readonly IAppBadgeService appBadgeService;
        private Timer refreshTimer;

        public event EventHandler<AppInboxStateChangedEventArgs> AppInboxStateChanged;

        public AppInboxService(ISalesforceService salesforceService, IAppBadgeService appBadgeService)
        {
            this.salesforceService = salesforceService;
            this.appBadgeService = appBadgeService;
            salesforceService.AppInboxStateChanged += OnSalesforceInboxStateChanged;
        }

        public string InitStatus => salesforceService.GetInitStatus();

        /// <summary>
        /// Without a user id nothing is registered; push is turned on once the contact key is set.
        /// </summary>
        public void RegisterUser(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }

            salesforceService.RegisterClient(userId, null, null);
            salesforceService.ClientInitialised();
        }

        /// <summary>
        /// Refreshes the inbox now and then every interval; a new call replaces the timer, and an
        /// interval of zero or less refreshes once only.
        /// </summary>
        public void Initialize(double liveCounterUpdateIntervalInMinutes)
        {
            refreshTimer?.Dispose();
            var interval = liveCounterUpdateIntervalInMinutes > 0
                ? TimeSpan.FromMinutes(liveCounterUpdateIntervalInMinutes)
                : Timeout.InfiniteTimeSpan;
            refreshTimer = new Timer(_ => RefreshAsync().DoNotAwait(), null, TimeSpan.Zero, interval);
        }

        /// <summary>
        /// Newest first.
        /// </summary>
        public async Task<List<InboxMessage>> GetInboxMessagesAsync()
        {
            var messages = await salesforceService.FetchInboxMessagesAsync();
            return (messages ?? new List<InboxMessage>()).OrderByDescending(m => m.StartDate).ToList();
        }

        public Task<int> GetUnreadMessagesCountAsync()
        {
            return salesforceService.GetUnreadMessagesCountAsync();
        }

        public Task DeleteInboxMessageAsync(string messageId)
        {
            return salesforceService.DeleteInboxMessageAsync(messageId);
        }

        public Task MarkInboxMessageReadAsync(InboxMessage message)
        {
            return salesforceService.MarkInboxMessageReadAsync(message);
        }

        public void Logout()
        {
            refreshTimer?.Dispose();
            refreshTimer = null;
            salesforceService.Logout();
            appBadgeService.BadgeCount = 0;
        }

        private async Task RefreshAsync()
        {
            try
            {
                await salesforceService.RefreshInboxMessagesAsync();
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
                Analytics.Current.TrackException(e);
            }
        }

        private void OnSalesforceInboxStateChanged(object sender, AppInboxStateChangedEventArgs args)
        {
            appBadgeService.BadgeCount = args.NewUnreadMessagesCount;
            AppInboxStateChanged?.Invoke(this, args);
        }
    }
}
