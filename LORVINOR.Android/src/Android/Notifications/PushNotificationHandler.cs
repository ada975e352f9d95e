/*
 * Adjusts incoming push payloads before handing them to the plugin's default handling, and reacts
 * when the user acts on a notification. On receipt, silent pushes are dropped, a missing priority
 * defaults to high, and Marketing Cloud messages get an integer id derived from their "_r" value.
 * On action, the open is reported to analytics, and Marketing Cloud payloads are also routed to
 * deep-link navigation. Error and opened callbacks do nothing.
 */
namespace LORVINOR.Android.Notifications
{
    using Core;
    using Forms;
    using OSDepend.Salesforce;
    using Plugin.PushNotification;
    using System.Collections.Generic;

    public class PushNotificationHandler : DefaultPushNotificationHandler
    {
        private const string DomainTag = "PushNotificationHandler";

        /// <summary>
        /// Payload key whose value "1" marks a silent push.
        /// </summary>
        private const string SilentKey = "content-available";

        public override void OnAction(NotificationResponse response)
        {
            if (response?.Data == null)
            {
                return;
            }

            Analytics.Current.TrackAnalyticsNotificationOpened(response.Data);

            if (SalesforceServiceBase.IsMarketingCloudPushNotification(response.Data))
            {
                DeepLinkUtilities.ProcessSalesforcePushNotificationNavigation(response.Data);
            }
        }

        public override void OnError(string error)
        {
        }

        public override void OnOpened(NotificationResponse response)
        {
        }

        public override void OnReceived(IDictionary<string, object> parameters)
        {
            // A null payload or content-available equal to "1" stops here, so no notification is
            // shown; any other value of that key falls through.
            if (parameters == null || parameters.TryGetValue(SilentKey, out var contentAvailable) && contentAvailable.ToString() == "1")
            {
                return;
            }

            // Only fills priority when the sender gave none, so an explicit priority is kept.
            if (!parameters.ContainsKey("priority"))
            {
                parameters["priority"] = "high";
            }

            // Marketing Cloud does not add id on payload which is required if notification need to be cancelled on RemoteNotificationHandler.OnEntryCreated
            if (SalesforceServiceBase.IsMarketingCloudPushNotification(parameters) && parameters.TryGetValue("_r", out var salesforceMessageId))
            {
                // Stores the hash of the "_r" value, so the id is an int and the same message id
                // yields the same id within a run.
                parameters["id"] = salesforceMessageId.GetHashCode();
            }

            base.OnReceived(parameters);
        }
    }
}
