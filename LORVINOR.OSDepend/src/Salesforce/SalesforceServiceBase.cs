/*
 * Shared base for the platform messaging services: a lazily created singleton, static helpers that
 * read push payload keys, a queue of in-app message ids, and inbox operations that raise
 * AppInboxStateChanged. Delete and mark-read wrap the derived implementation with count reads
 * before and after, and the event fires only when a count changed. Derived types supply the
 * counts, the inbox actions and native in-app display, and must set InstanceCreator before
 * ProtectedInstance is first read.
 */
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LORVINOR.OSDepend.Salesforce
{
    public abstract class SalesforceServiceBase
    {
        private const string SID_KEY = "_sid";
        private const string OPEN_DIRECT_KEY = "_od";
        private const string CLOUD_PAGE_LINK_KEY = "_x";
        private const string MESSAGE_TYPE = "_mt";

        public const string REQUEST_ID = "_r";
        public const string IN_APP_URL = "InAppUrl";

        /// <summary>
        /// The factory is called under SyncRoot. Until a derived type sets it, ProtectedInstance
        /// stays null.
        /// </summary>
        protected static Func<SalesforceServiceBase> InstanceCreator;
        public event EventHandler<AppInboxStateChangedEventArgs> AppInboxStateChanged;

        public static bool IsMarketingCloudPushNotification(IDictionary<string, object> userInfo)
        {
            if (userInfo != null && userInfo.ContainsKey(SID_KEY))
            {
                var source = userInfo[SID_KEY]?.ToString();
                // This is a case-sensitive match; a null value or any other text gives false.
                return source == "SFMC";
            }
            return false;
        }

        private static readonly object SyncRoot = new object();
        private static SalesforceServiceBase _instance;

        /// <summary>
        /// Holds ids waiting to be shown. Registration toggles membership, and Logout empties the
        /// set.
        /// </summary>
        protected HashSet<string> QueueInAppMessages = new HashSet<string>();

        protected static SalesforceServiceBase ProtectedInstance
        {
            get
            {
                lock (SyncRoot)
                {
                    // If InstanceCreator is unset, null is returned and creation is tried again on
                    // the next read.
                    if (_instance == null)
                    {
                        _instance = InstanceCreator?.Invoke();
                    }
                    return _instance;
                }
            }
        }

        protected SalesforceServiceBase()
        {
        }

        public static string ExctractUrlFromPushNotification(IDictionary<string, object> userInfo)
        {
            if (userInfo != null)
            {
                // Keys are checked in a fixed order and the first one present wins, even when its
                // value is null, in which case null is returned rather than an empty string. With
                // both OPEN_DIRECT_KEY and CLOUD_PAGE_LINK_KEY present, the first one's value is
                // returned.
                if (userInfo.ContainsKey(OPEN_DIRECT_KEY))
                    return userInfo[OPEN_DIRECT_KEY]?.ToString();
                if (userInfo.ContainsKey(CLOUD_PAGE_LINK_KEY))
                    return userInfo[CLOUD_PAGE_LINK_KEY]?.ToString();
                if (userInfo.ContainsKey(IN_APP_URL))
                    return userInfo[IN_APP_URL]?.ToString();
            }
            return string.Empty;
        }

        public static bool IsPushRelatedInboxMessage(IDictionary<string, object> userInfo)
        {
            if (userInfo != null && userInfo.ContainsKey(MESSAGE_TYPE))
            {
                var source = userInfo[MESSAGE_TYPE]?.ToString();
                return source == "8";
            }
            return false;
        }

        public bool RegisterInAppMessage(string messageId)
        {
            // Registering an id that is already queued removes it and returns false, so two
            // registrations of the same id cancel out.
            if (QueueInAppMessages.Contains(messageId))
            {
                QueueInAppMessages.Remove(messageId);
                return false;
            }
            QueueInAppMessages.Add(messageId);
            Logger.Current.Debug("Registered In-App Message in queue : " + messageId);
            return true;
        }
        public void ShowInAppMessage()
        {
            if (QueueInAppMessages.Count > 0)
            {
                // Takes the first id in HashSet enumeration order and leaves it queued. Nothing is
                // shown when the queue is empty.
                var id = QueueInAppMessages.ElementAt(0);
                Logger.Current.Debug("Showing In-App Message : " + id);
                NativeShowInAppMessage(id);
            }
        }

        protected abstract void NativeShowInAppMessage(string messageId);

        public abstract Task<int> GetUnreadMessagesCountAsync();

        protected abstract Task<int> GetAllMessagesCount();

        public async Task DeleteInboxMessageAsync(string messageId)
        {
            await NotifyUnreadMessagesCountWrapperAsync(() => DeleteInboxMessageImplAsync(messageId));
        }

        public async Task MarkInboxMessageReadAsync(InboxMessage message)
        {
            await NotifyUnreadMessagesCountWrapperAsync(() => MarkInboxMessageReadImplAsync(message));
        }

        private async Task NotifyUnreadMessagesCountWrapperAsync(Func<Task> asyncMethod)
        {
            // Total and unread counts are read before and after the action. Marking one of 5
            // messages read when 2 are unread gives unread 2 then 1 and total 5 then 5, so the
            // event fires; marking an already-read message changes nothing and raises no event.
            int oldAllMessageCount = await GetAllMessagesCount();
            int oldUnreadMessageCount = await GetUnreadMessagesCountAsync();
            await asyncMethod();
            int newAllMessageCount = await GetAllMessagesCount();
            int newUnreadMessageCount = await GetUnreadMessagesCountAsync();
            if (oldUnreadMessageCount != newUnreadMessageCount || oldAllMessageCount != newAllMessageCount)
            {
                OnAppInboxStateChanged(oldUnreadMessageCount, newUnreadMessageCount, oldAllMessageCount, newAllMessageCount);
            }
        }

        protected void OnAppInboxStateChanged(int oldUnreadMessageCount, int newUnreadMessageCount, int oldAllMessageCount, int newAllMessageCount)
        {
            AppInboxStateChanged?.Invoke(this,
                new AppInboxStateChangedEventArgs(oldUnreadMessageCount, newUnreadMessageCount, oldAllMessageCount, newAllMessageCount)
                );
        }

        protected abstract Task DeleteInboxMessageImplAsync(string messageId);
        protected abstract Task MarkInboxMessageReadImplAsync(InboxMessage message);

        public virtual void ClientInitialised()
        {
        }

        public virtual void Logout()
        {
            // Overrides that skip the base call leave queued in-app ids behind.
            QueueInAppMessages.Clear();
        }
    }
}
