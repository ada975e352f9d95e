/*
 * Shared base for the Salesforce messaging service: subclasses supply inbox access and native
 * display, while this class wraps inbox changes, raises inbox-state events and records login
 * state. Delete and mark-read go through ExecuteWithReset, which compares unread and total counts
 * before and after the subclass operation. Subclasses reach shared state through protected setters
 * and the static InstanceCreator and ProtectedInstance members.
 */
using LORVINOR.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LORVINOR.Core.Salesforce
{
	public abstract class SalesforceServiceBase
	{
		/// <summary>
		/// Written only through the protected TaskRefreshInboxMessages setter.
		/// </summary>
		private Task<RefreshInboxResult> taskRefreshInboxMessages;

		protected const string SID_KEY = "_sid";
		protected const string SID_SFMC = "SFMC";
		private const string OPEN_DIRECT_KEY = "_od";
		public const string CLOUD_PAGE_LINK_KEY = "_x";

		protected const string MESSAGE_TYPE = "_mt";
		protected const string MESSAGE_TYPE_INBOX = "8";

		public const string REQUEST_ID = "_r";

		public const string IN_APP_URL = "InAppUrl";

		protected HashSet<string> QueueInAppMessages;

		protected static Func<SalesforceServiceBase> InstanceCreator;
		/// <summary>
		/// Data should be protected access only
		/// </summary>
		protected static SalesforceServiceBase ProtectedInstance => _instance;
		private static SalesforceServiceBase _instance;
		private static readonly Lock SyncRoot = new Lock();
		private bool analyticsSalesforceDisabled;
		private EventHandler<AppInboxStateChangedEventArgs> appInboxStateChanged;
		protected Task<RefreshInboxResult> TaskRefreshInboxMessages { set => taskRefreshInboxMessages = value; }

		protected bool IsAnalyticsDisabled { set => analyticsSalesforceDisabled = value; }

		/// <summary>
		/// Removing before adding keeps one subscription per handler: subscribing the same delegate
		/// twice still invokes it once per event, since removing an absent handler does nothing.
		/// </summary>
		public event EventHandler<AppInboxStateChangedEventArgs> AppInboxStateChanged
		{
			add
			{
				appInboxStateChanged -= value;
				appInboxStateChanged += value;
			}
			remove
			{
				appInboxStateChanged -= value;
			}
		}

		public void ShowInAppMessage()
		{
		}

		protected abstract void NativeShowInAppMessage(string messageId);

		/// <summary>
		/// The badge count is the unread inbox count as reported by the subclass.
		/// </summary>
		public async Task<int> GetIosBadgeCount()
		{
			return await GetUnreadMessagesCountAsync();
		}

		#region Inbox

		public abstract Task<int> GetUnreadMessagesCountAsync();

		/// <summary>
		/// Needs to be used after older native messages are deleted and data is inserted with the new data.
		/// </summary>
		protected abstract Task<int> GetAllMessagesCount();

		public async Task DeleteInboxMessageAsync(string messageId)
		{
			await ExecuteWithReset(async () =>
			{
				await DeleteInboxMessageImplAsync(messageId);
			});
		}

		protected abstract Task<bool> DeleteInboxMessageImplAsync(string messageId);

		public async Task MarkInboxMessageReadAsync(InboxMessage message)
		{
			await ExecuteWithReset(() => MarkInboxMessageReadImplAsync(message));
		}

		protected abstract Task MarkInboxMessageReadImplAsync(InboxMessage message);

		#endregion

		protected void OnAppInboxStateChanged(int oldUnreadMessageCount, int newUnreadMessageCount, int oldAllMessageCount, int newAllMessageCount)
		{
			appInboxStateChanged?.Invoke(this, new AppInboxStateChangedEventArgs(oldUnreadMessageCount, newUnreadMessageCount, oldAllMessageCount, newAllMessageCount));
		}

		public virtual void ClientInitialised()
		{
			// Clears the stored Logout flag once the client is ready; Logout sets it back to true.
			SalesforceProperty.Logout.SetProperty<bool>(false);
		}

		public virtual void Logout()
		{
			SalesforceProperty.Logout.SetProperty<bool>(true);
		}

		/// <summary>
		/// Snapshots both counts before running asyncMethod and again after it completes, raising
		/// the event only if either count differs. Example: unread 3, total 5; deleting an unread
		/// message gives 2 and 4, so the event carries (3, 2, 5, 4). An exception from asyncMethod
		/// skips the second snapshot and the event.
		/// </summary>
		private async Task ExecuteWithReset(Func<Task> asyncMethod)
		{
			var currentUnreadCount = await GetUnreadMessagesCountAsync();
			var allMessagesCount = await GetAllMessagesCount();
			await asyncMethod();

			var newUnreadCount = await GetUnreadMessagesCountAsync();
			var newAllMessagesCount = await GetAllMessagesCount();
			if (newUnreadCount != currentUnreadCount ||
			    newAllMessagesCount != allMessagesCount)
			{
				OnAppInboxStateChanged(currentUnreadCount, newUnreadCount, allMessagesCount, newAllMessagesCount);
			}
		}
	}
}
