/*
 * Each listener derives from Java.Lang.Object so that the SDK's Java side can call it. Some act on
 * their own: they log, allow a push, refresh the inbox or open a link. The others each carry a
 * TaskCompletionSource created by the caller and complete it with the callback's value, which
 * turns the SDK's callbacks into tasks that can be awaited.
 */
using Android.App;
using Android.Content;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Messages.Inbox;
using LORVINOR.Android;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Utilities;
using System.Collections.Generic;
using System.Threading.Tasks;
using InboxMessage = Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage;
using NotificationManager = Com.Salesforce.Marketingcloud.Notifications.NotificationManager;
using NotificationMessage = Com.Salesforce.Marketingcloud.Notifications.NotificationMessage;

namespace LORVINOR.OSDepend.Android.Salesforce
{
    /// <summary>
    /// The Marketing Cloud SDK callbacks that MarketingCloudSdkInitializer and SalesforceService hand
    /// to the SDK; the Async* ones complete the task the caller awaits.
    /// </summary>
    public static class SalesforceListeners
    {
        public class InitializationListener : Java.Lang.Object, MarketingCloudSdk.IInitializationListener
        {
            public void Complete(InitializationStatus status)
            {
                // The status is only logged; nothing here reacts to an initialization that did not
                // succeed.
                Logger.Current.Debug("MarketingCloud SDK initialization : " + status.InvokeStatus());
            }
        }

        public class ShouldShowNotificationListener : Java.Lang.Object, NotificationManager.IShouldShowNotificationListener
        {
            /// <summary>
            /// Every Marketing Cloud push is shown in the tray.
            /// </summary>
            public bool ShouldShowNotification(NotificationMessage message)
            {
                return true;
            }
        }

        public class ReadyListener : Java.Lang.Object, MarketingCloudSdk.IWhenReadyListener
        {
            private readonly SalesforceService service;

            public ReadyListener(SalesforceService service)
            {
                this.service = service;
            }

            /// <summary>
            /// Once the SDK is ready the inbox is refreshed, so messages received before are counted.
            /// </summary>
            public void Ready(MarketingCloudSdk sdk)
            {
                // The refresh task is not awaited, so this callback returns to the SDK at once.
                _ = service.RefreshInboxMessagesAsync();
            }
        }

        public class UrlListener : Java.Lang.Object, IUrlHandler
        {
            /// <summary>
            /// A link from a push or in-app message opens MainActivity, which navigates to it as an InAppUrl.
            /// </summary>
            public PendingIntent HandleUrl(Context context, string url, string urlSource)
            {
                var intent = new Intent(context, typeof(MainActivity));
                intent.PutExtra(SalesforceServiceBase.IN_APP_URL, url);
                // With SingleTop, a MainActivity already at the top of its task receives the
                // intent instead of a new instance being started.
                intent.AddFlags(ActivityFlags.SingleTop);
                // The url's hash is the request code, so links whose hashes differ get separate
                // PendingIntents. With UpdateCurrent, a later link with the same hash replaces the
                // extras of the earlier one. A null url uses 0.
                return PendingIntent.GetActivity(context, url?.GetHashCode() ?? 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            }
        }

        public class RefreshListener : Java.Lang.Object, InboxMessageManager.IInboxRefreshListener
        {
            private readonly TaskCompletionSource<bool> completionSource;

            public RefreshListener(TaskCompletionSource<bool> completionSource)
            {
                this.completionSource = completionSource;
            }

            public void OnRefreshComplete(bool successful)
            {
                // A failed refresh completes the task with false rather than faulting it.
                // TrySetResult ignores a second callback instead of throwing.
                completionSource.TrySetResult(successful);
            }
        }

        public class AsyncReadyListener : Java.Lang.Object, MarketingCloudSdk.IWhenReadyListener
        {
            private readonly TaskCompletionSource<MarketingCloudSdk> completionSource;

            public AsyncReadyListener(TaskCompletionSource<MarketingCloudSdk> completionSource)
            {
                this.completionSource = completionSource;
            }

            public void Ready(MarketingCloudSdk sdk)
            {
                // Completes the awaiting caller with the ready SDK instance. As in
                // RefreshListener, only the first call has any effect.
                completionSource.TrySetResult(sdk);
            }
        }

        public class AsyncInboxResponseListener : Java.Lang.Object, InboxMessageManager.IInboxResponseListener
        {
            private readonly TaskCompletionSource<IList<InboxMessage>> completionSource;

            public AsyncInboxResponseListener(TaskCompletionSource<IList<InboxMessage>> completionSource)
            {
                this.completionSource = completionSource;
            }

            public void OnInboxMessagesChanged(IList<InboxMessage> messages)
            {
                // Only the first list delivered completes the task; later inbox changes reaching
                // this listener are dropped.
                completionSource.TrySetResult(messages);
            }
        }
    }
}
