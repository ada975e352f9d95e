/*
 * Starts the Salesforce Marketing Cloud SDK and adapts it to the app's ISalesforceService for
 * registration, push handling and the message inbox. Initialize builds the configuration from
 * Environment values, starts the SDK, installs the notification display listener, and then
 * requests the ready SDK, handing the SalesforceService to the ready listener. SalesforceService
 * reads the SDK through MarketingCloudSdk.Instance on each use and runs most SDK calls on the
 * thread pool. Inbox refreshes and push handling each keep their last task in a field: later
 * callers share a running refresh, while pushes are handled one after another in call order. Count
 * changes are reported through the base class's OnAppInboxStateChanged.
 */
using Android.Content;
using Android.OS;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Notifications;
using Com.Salesforce.Marketingcloud.Registration;
using Newtonsoft.Json.Linq;
using NotificationManager = Com.Salesforce.Marketingcloud.Notifications.NotificationManager;
using LORVINOR.Core;
using LORVINOR.Core.Salesforce;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using InboxMessage = Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage;
using PFInboxMessage = LORVINOR.OSDepend.Salesforce.InboxMessage;

namespace LORVINOR.OSDepend.Android.Salesforce
{
    public static class MarketingCloudSdkInitializer
    {
        public static void Initialize(Context context, ISalesforceService sfService)
        {
            var builder = CreateConfigBuilder();

            MarketingCloudSdk.Init(context, builder.Build(context), new SalesforceListeners.InitializationListener());

            NotificationManager nm = MarketingCloudSdk.Instance.NotificationManager;
            nm.SetShouldShowNotificationListener(new SalesforceListeners.ShouldShowNotificationListener());

            // The cast throws InvalidCastException if sfService is any other ISalesforceService
            // implementation.
            MarketingCloudSdk.RequestSdk(new SalesforceListeners.ReadyListener((SalesforceService)sfService));
        }

        private static MarketingCloudConfig.Builder CreateConfigBuilder()
        {
            MarketingCloudConfig.Builder builder = MarketingCloudConfig.InvokeBuilder();

            builder.SetApplicationId(LORVINOR.Core.Environment.MCAppId);
            builder.SetAccessToken(LORVINOR.Core.Environment.MCAccessToken);
            builder.SetSenderId(LORVINOR.Core.Environment.MCSenderId);
            builder.SetMid(LORVINOR.Core.Environment.MCMID);

            builder.SetMarketingCloudServerUrl(LORVINOR.Core.Environment.MCServerUrl);
            // Notifications use the push_icon drawable as their small icon.
            builder.SetNotificationCustomizationOptions(NotificationCustomizationOptions.Create
                                                             (Resource.Drawable.push_icon));
            // With this set, registration waits until a contact key is given, as RegisterClient
            // does through the registration editor.
            builder.SetDelayRegistrationUntilContactKeyIsSet(true);
            // The inbox must be enabled for the fetch, refresh, delete and mark-read methods of
            // SalesforceService to have messages to work on.
            builder.SetInboxEnabled(true);
            builder.SetAnalyticsEnabled(true);
            builder.SetPiAnalyticsEnabled(true);
            // Geofence and proximity messaging are both turned off.
            builder.SetGeofencingEnabled(false);
            builder.SetProximityEnabled(false);

            builder.SetUrlHandler(new SalesforceListeners.UrlListener());

            return builder;
        }

        /// <summary>
        /// Copies each bundle entry into a new dictionary, storing the value's ToString() text, or
        /// an empty string for a null value, so every value is a string despite the object type. A
        /// null or empty bundle gives an empty dictionary, and because bundle keys are unique, Add
        /// never meets a duplicate.
        /// </summary>
        public static Dictionary<string, object> AsUserInfoDictionary(this Bundle bundle)
        {
            var result = new Dictionary<string, object>();
            if (bundle != null && !bundle.IsEmpty)
            {
                var keys = bundle.KeySet();
                foreach (var key in keys)
                {
                    result.Add(key, (bundle.Get(key)?.ToString() ?? string.Empty));
                }
            }

            return result;
        }
    }

    public class SalesforceService : SalesforceServiceBase, ISalesforceService
    {
        /// <summary>
        /// Read on every use, so calls go to the SDK's current instance instead of one cached in
        /// this object.
        /// </summary>
        private MarketingCloudSdk marketingCloudSdk => MarketingCloudSdk.Instance;

        /// <summary>
        /// Runs before any static member of this class is first used, so InstanceCreator is in
        /// place before Instance reads ProtectedInstance.
        /// </summary>
        static SalesforceService()
        {
            InstanceCreator = () => new SalesforceService();
        }

        private SalesforceService() : base()
        {
        }

        /// <summary>
        /// The as-cast yields null if ProtectedInstance holds some other type.
        /// </summary>
        public new static SalesforceService Instance => ProtectedInstance as SalesforceService;

        /// <summary>
        /// Sets the contact key, then each attribute and tag, and applies them all in one Commit
        /// whose result is returned; null attributes or tags are skipped. Tags are only ever added
        /// here, never removed.
        /// </summary>
        public bool RegisterClient(string contactKey, Dictionary<string, string> attributes, List<string> tags)
        {
            IRegistrationManagerEditor editor = marketingCloudSdk.RegistrationManager.Edit();

            editor.SetContactKey(contactKey);

            if (attributes != null)
            {
                foreach (var attr in attributes)
                {
                    editor.SetAttribute(attr.Key, attr.Value);
                }
            }

            if (tags != null)
            {
                foreach (var tag in tags)
                {
                    editor.AddTag(tag);
                }
            }

            return editor.Commit();
        }

        public override void ClientInitialised()
        {
            // Push is switched on here and switched off again in Logout.
            marketingCloudSdk.PushMessageManager.EnablePush();
        }

        public async void RegisterPushTokenAsync(object token)
        {
            // Only non-empty strings are accepted; null or any other token type returns at once.
            if ((token is string tokenStr) == false || string.IsNullOrEmpty(tokenStr)) return;

            await Task.Run(() =>
            {
                var strToken = token.ToString();
                // The SDK token is written only when it differs, so registering the same token
                // again does nothing.
                if (strToken != (MarketingCloudSdk.Instance.PushMessageManager.PushToken))
                {
                    MarketingCloudSdk.Instance.PushMessageManager.PushToken = strToken;
                    Logger.Current.Debug("Registering MarketingCloud push token : " + strToken);
                }
            });
        }

        public string GetSdkState()
        {
            var sdkState = marketingCloudSdk.SdkState;
            if (sdkState == null)
            {
                return "Unable to get SDK state";
            }
            return sdkState.ToString();
        }

        public string GetContactKey()
        {
            // Walks the SDK state JSON from RegistrationManager to current_registration to
            // subscriberKey; any missing object along the path yields null through the ?. chain.
            return marketingCloudSdk.SdkState.OptJSONObject("RegistrationManager")
                                            ?.OptJSONObject("current_registration")
                                            ?.OptString("subscriberKey");
        }

        /// <summary>
        /// Same path as GetContactKey, but reads deviceID.
        /// </summary>
        public string GetDeviceId()
        {
            return marketingCloudSdk.SdkState.OptJSONObject("RegistrationManager")
                                            ?.OptJSONObject("current_registration")
                                            ?.OptString("deviceID");
        }

        public Task<List<PFInboxMessage>> FetchInboxMessagesAsync()
        {
            return Task.Run(() =>
            {
                var messages = marketingCloudSdk.InboxMessageManager.Messages;

                // StartDateUtc().Time is Java milliseconds since the Unix epoch, added to a UTC
                // epoch DateTime; for example, 86400000 ms gives 1970-01-02 00:00 UTC.
                var result = messages?.Select(message =>
                                                new PFInboxMessage(message)
                                                {
                                                    Id = message.Id(),
                                                    Subject = message.Subject(),
                                                    Url = message.Url(),
                                                    StartDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(message.StartDateUtc().Time),
                                                    IsRead = message.Read(),
                                                    RequestId = message.RequestId(),
                                                }).ToList();

                // A null message list from the SDK becomes an empty list.
                return result ?? new List<PFInboxMessage>();
            });
        }

        /// <summary>
        /// Holds the latest refresh so concurrent callers can share one run.
        /// </summary>
        private Task<RefreshInboxResult> taskRefreshInboxMessages;
        public Task<RefreshInboxResult> RefreshInboxMessagesAsync()
        {
            return RefreshInboxMessagesAsyncInternal(marketingCloudSdk);
        }

        private Task<RefreshInboxResult> RefreshInboxMessagesAsyncInternal(MarketingCloudSdk sdk)
        {
            // While a refresh is running, every caller gets that same task, even one that passed a
            // different sdk.
            if (taskRefreshInboxMessages != null && !taskRefreshInboxMessages.IsCompleted)
            {
                return taskRefreshInboxMessages;
            }
            
            taskRefreshInboxMessages = Task.Run(async () =>
            {
                var completionSource = new TaskCompletionSource<bool>();

                var oldUnreadMessageCount = sdk.InboxMessageManager.UnreadMessageCount;
                var oldAllMessageCount = sdk.InboxMessageManager.MessageCount;
                // The bool the RefreshListener completes the source with becomes
                // RefreshedFromServer; counts are read before and after to detect changes.
                sdk.InboxMessageManager.RefreshInbox(new SalesforceListeners.RefreshListener(completionSource));
                var refreshedFromServer = await completionSource.Task;

                var newUnreadCount = sdk.InboxMessageManager.UnreadMessageCount;
                var newAllCount = sdk.InboxMessageManager.MessageCount;

                // HasNewMessages looks only at the unread count rising: 2 to 3 unread gives true,
                // while 3 to 1 gives false.
                var result = new RefreshInboxResult()
                {
                    UnreadMessageCount = newUnreadCount,
                    HasNewMessages = newUnreadCount > oldUnreadMessageCount,
                    RefreshedFromServer = refreshedFromServer
                };

                // The state event fires when either count moved; for example, unread staying at 2
                // while the total drops from 5 to 4 still fires it.
                if (oldUnreadMessageCount != newUnreadCount || oldAllMessageCount != newAllCount)
                {
                    OnAppInboxStateChanged(oldUnreadMessageCount, newUnreadCount, oldAllMessageCount, newAllCount);
                }

                return result;
            });

            return taskRefreshInboxMessages;
        }

        protected override Task DeleteInboxMessageImplAsync(string messageId)
        {
            return Task.Run(() => { marketingCloudSdk.InboxMessageManager.DeleteMessage(messageId); });
        }

        protected override Task MarkInboxMessageReadImplAsync(PFInboxMessage message)
        {
            return Task.Run(() =>
            {
                var notifManager = global::Android.App.NotificationManager.FromContext(global::Android.App.Application.Context);
                // Cancels the notification posted with an empty tag and an id equal to the
                // RequestId's hash code, then marks the message read and records an inbox open.
                // The Orig cast throws if Orig is not an SDK inbox message.
                var notifId = message.RequestId.GetHashCode();
                notifManager.Cancel(string.Empty, notifId);
                marketingCloudSdk.InboxMessageManager.SetMessageRead(message.Id);
                marketingCloudSdk.AnalyticsManager.TrackInboxOpenEvent((global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage)message.Orig);
            });
        }

        private Task handlePushDataTask;
        public Task HandlePushDataAsync(IDictionary<string, object> pushData)
        {
            // While one push is being handled, a new call waits for the running task and then
            // processes its own pushData.
            Task previousTask = null;
            if (handlePushDataTask != null && !handlePushDataTask.IsCompleted)
            {
                previousTask = handlePushDataTask;
            }

            // The push is copied to string values on the caller's thread, before any waiting, so
            // later changes to pushData do not reach this push; null values stay null.
            var message = pushData.ToDictionary(kvp => kvp.Key, kvp => kvp.Value?.ToString());
            var isInboxPush = IsPushRelatedInboxMessage(pushData);

            handlePushDataTask = Task.Run(async () =>
            {
                if (previousTask != null)
                {
                    // ContinueWith with an empty action waits for the previous task whether it
                    // succeeded, failed or was cancelled, so one failing push does not block the
                    // next. Three pushes arriving together therefore run in call order, each
                    // waiting on the one before.
                    await previousTask.ContinueWith(_ => { });
                }

                var completionSource = new TaskCompletionSource<MarketingCloudSdk>();

                // Handling waits for the SDK to report ready, since a push can arrive before the
                // SDK has finished starting.
                MarketingCloudSdk.RequestSdk(new SalesforceListeners.AsyncReadyListener(completionSource));

                var requestedSdk = await completionSource.Task;

                if (isInboxPush)
                {
                    // Inbox pushes take the inbox path, which also updates the badge and counts;
                    // other pushes go straight to the SDK.
                    await RefreshInboxMessages(message, requestedSdk);
                }
                else
                {
                    requestedSdk.PushMessageManager.HandleMessage(message);
                }
            });

            return handlePushDataTask;
        }

        private async Task RefreshInboxMessages(Dictionary<string, string> pushData, MarketingCloudSdk requestedSdk)
        {
            var completionSource = new TaskCompletionSource<IList<InboxMessage>>();
            var inboxResponseListener = new SalesforceListeners.AsyncInboxResponseListener(completionSource);
            // The listener is registered before HandleMessage, so the inbox response this push
            // triggers is caught.
            requestedSdk.InboxMessageManager.RegisterInboxResponseListener(inboxResponseListener);

            var oldUnreadMessageCount = requestedSdk.InboxMessageManager.UnreadMessageCount;
            var oldAllMessageCount = requestedSdk.InboxMessageManager.MessageCount;

            requestedSdk.PushMessageManager.HandleMessage(pushData);

            try
            {
                var asyncResult = await completionSource.Task;

                // We get inbox message from the push even if the message was not displayed in the push message.
                // The SDK then deletes the inbox message. We need to ignore such messages here.
                var allMessages = asyncResult.Where(message => !message.Deleted()).ToList();
                // Deleted messages are dropped before counting: 4 messages, one deleted and one
                // read, give 2 unread out of a total of 3.
                var unreadMessagesCount = allMessages.Count(message => !message.Read());

                // The app badge shows the unread count computed from this push's inbox response.
                AppBadgeService.Instance.BadgeCount = unreadMessagesCount;

                OnAppInboxStateChanged(oldUnreadMessageCount, unreadMessagesCount, oldAllMessageCount, allMessages.Count);
            }
            catch (OperationCanceledException)
            {
            }

            // Also reached after a cancelled wait, so the listener is removed in both cases.
            requestedSdk.InboxMessageManager.UnregisterInboxResponseListener(inboxResponseListener);
        }

        /// <summary>
        /// Requests ready Marketing cloud SDK and runs inbox refresh as it may have received requests on background without SDK being ready initially.
        /// </summary>
        /// <returns></returns>
        public async Task<RefreshInboxResult> RequestSdkAndRefreshInboxAsync()
        {
            var completionSource = new TaskCompletionSource<MarketingCloudSdk>();

            MarketingCloudSdk.RequestSdk(new SalesforceListeners.AsyncReadyListener(completionSource));

            var requestedSdk = await completionSource.Task;

            // Refreshes through the ready sdk; if a refresh is already running, that task is
            // returned instead.
            return await RefreshInboxMessagesAsyncInternal(requestedSdk);
        }

        public override Task<int> GetUnreadMessagesCountAsync()
        {
            return Task.Run(() =>
            {
                return marketingCloudSdk.InboxMessageManager.UnreadMessageCount;
            });
        }

        protected override Task<int> GetAllMessagesCount()
        {
            return Task.Run(() =>
            {
                return marketingCloudSdk.InboxMessageManager.MessageCount;
            });
        }

        public string GetInitStatus()
        {
            var initStatus = marketingCloudSdk.InitializationStatus.InvokeStatus();

            // An empty string means success; any other status returns its name.
            return initStatus == InitializationStatus.Status.Success ? string.Empty : initStatus.ToString();
        }

        public override void Logout()
        {
            base.Logout();

            // The base logout runs first, and then push is turned off in the SDK.
            marketingCloudSdk.PushMessageManager.DisablePush();
        }

        public void Shutdown()
        {
        }

        /// <summary>
        /// Shutdown leaves the SDK running, so there is nothing to start again.
        /// </summary>
        public void Restart()
        {
        }

        /// <summary>
        /// Like RegisterClient, keeping the contact key already registered.
        /// </summary>
        public bool UpdateClientAttributes(Dictionary<string, string> attributes, List<string> tags)
        {
            IRegistrationManagerEditor editor = marketingCloudSdk.RegistrationManager.Edit();

            if (attributes != null)
            {
                foreach (var attr in attributes)
                {
                    editor.SetAttribute(attr.Key, attr.Value);
                }
            }

            if (tags != null)
            {
                foreach (var tag in tags)
                {
                    editor.AddTag(tag);
                }
            }

            return editor.Commit();
        }

        /// <summary>
        /// Returns when the inbox refresh in progress, if any, has finished, or after the timeout.
        /// </summary>
        public async Task WaitRefreshInboxMessagesComplete(TimeSpan timeout)
        {
            // Reading the field once keeps a refresh started meanwhile from changing what is
            // awaited. Task.WhenAny does not throw when the refresh faults, so this returns
            // normally either way.
            var refresh = taskRefreshInboxMessages;
            if (refresh != null && !refresh.IsCompleted)
            {
                await Task.WhenAny(refresh, Task.Delay(timeout));
            }
        }

        protected override void NativeShowInAppMessage(string messageId)
        {
            // Asks the SDK to display the in-app message with this id.
            marketingCloudSdk.InAppMessageManager.ShowMessage(messageId);
        }
    }
}
