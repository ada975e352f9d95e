/*
 * Keeps inbox messages in an in-memory list in place of the messaging service. Deletes, reads,
 * clears and new messages go through Change, which raises AppInboxStateChanged with counts from
 * before and after; AddGeneratedMessages adds without it. Registration, push, in-app and lifecycle
 * members do nothing or return fixed values, and fetches return the list newest first.
 */
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Core.Salesforce;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LORVINOR.OSDepend.Mocks
{
    public class SalesforceServiceMock : ISalesforceService
    {
        public event EventHandler<AppInboxStateChangedEventArgs> AppInboxStateChanged;

        public bool RegisterClient(string contactKey, Dictionary<string, string> attributes, List<string> tags)
        {
            // Always reports that no registration took place.
            return false;
        }

        public void RegisterPushTokenAsync(object token)
        {
        }

        public string GetSdkState()
        {
            // No SDK runs behind the mock: its state is an empty JSON object (SalesforceLogsPage shows it as text).
            return "{}";
        }

        public string GetContactKey()
        {
            return null;
        }

        public string GetDeviceId()
        {
            return string.Empty;
        }

        public Task<List<InboxMessage>> FetchInboxMessagesAsync()
        {
            // Returns a new list sorted by StartDate, newest first. The message objects themselves
            // are shared, so marking one read changes the stored message.
            return Task.FromResult(inboxMessages.OrderByDescending(m => m.StartDate).ToList());
        }

        public Task<RefreshInboxResult> RefreshInboxMessagesAsync()
        {
            return Task.FromResult(new RefreshInboxResult());
        }

        public Task DeleteInboxMessageAsync(string messageId)
        {
            // An unknown id changes nothing and raises no event.
            var m = inboxMessages.FirstOrDefault(message => message.Id == messageId);
            if (m != null)
            {
                Change(() => inboxMessages.Remove(m));
            }
            return Task.CompletedTask;
        }

        public Task MarkInboxMessageReadAsync(InboxMessage message)
        {
            // The message need not be in the list. The event still fires, but its counts move only
            // if the message was a stored unread one.
            Change(() => message.IsRead = true);
            return Task.CompletedTask;
        }

        public void Logout()
        {
        }

        public Task<int> GetUnreadMessagesCountAsync()
        {
            return Task.FromResult(inboxMessages.Count(message => !message.IsRead));
        }

        private readonly List<InboxMessage> inboxMessages = new List<InboxMessage>();

        /// <summary>
        /// Seeded with 1 and shared by every instance, so generated message lengths follow the same
        /// sequence on each run of the process.
        /// </summary>
        private static readonly Random Random = new Random(1);

        private static InboxMessage BuildInboxMessage(int number)
        {
            // A value from 0 to 9 sets both the number of words in the body and how far back the
            // date goes. If it is 3 and number is 4, the date is 12 minutes ago and the body holds
            // three words.
            var compexity = Random.Next(0, 10);
            var date = DateTime.Now.AddMinutes(-(compexity * number));
            var body = string.Empty;
            for (var t = 0; t < compexity; t++)
            {
                body += "InboxMsg ";
            }

            string url = "";
            // Cycles through the three landing URLs by message number: 0, 3 and 6 get the first,
            // and 1, 4 and 7 the second.
            switch (number % 3)
            {
                case 0:
                    url = "https://pages.example/dev_landing_1";
                    break;

                case 1:
                    url = "https://pages.example/test-landing-page-101";
                    break;

                case 2:
                    url = "https://pages.example/test202";
                    break;
            }
            // Orig is null because no native message exists.
            return new InboxMessage(null)
            {
                StartDate = date,
                Subject = $"{date} {body}",
                Url = url,
                Id = Guid.NewGuid().ToString()
            };
        }

        public void ClearAllInboxMessages()
        {
            Change(() => inboxMessages.Clear());
        }

        /// <summary>
        /// As the SDK's inbox does, each change is told with the unread and total counts before and after it.
        /// </summary>
        private void Change(Action change)
        {
            var unread = inboxMessages.Count(message => !message.IsRead);
            var all = inboxMessages.Count;
            // Counts are taken before and after the change, and the event fires even when they are
            // equal. Deleting an unread message from three with two unread gives unread 2 then 1,
            // and all 3 then 2.
            change();
            AppInboxStateChanged?.Invoke(this, new AppInboxStateChangedEventArgs(unread, inboxMessages.Count(message => !message.IsRead), all, inboxMessages.Count));
        }

        public void CreateInboxMessage(DateTime startDate, string subject, string url)
        {
            var msg = new InboxMessage(null)
            {
                StartDate = startDate,
                Subject = subject,
                Url = url,
                Id = Guid.NewGuid().ToString()
            };
            Change(() => inboxMessages.Add(msg));
        }

        public void AddGeneratedMessages(int count)
        {
            // Adds directly rather than through Change, so no AppInboxStateChanged is raised.
            // Numbering restarts at 0 on each call.
            for (var t = 0; t < count; t++)
            {
                inboxMessages.Add(BuildInboxMessage(t));
            }
        }

        public string GetInitStatus()
        {
            return "";
        }

        public void Shutdown()
        {
        }

        public void Restart()
        {
        }

        public bool UpdateClientAttributes(Dictionary<string, string> attributes, List<string> tags)
        {
            return false;
        }

        /// <summary>
        /// The mock refreshes at once, so there is never a refresh to wait for.
        /// </summary>
        public Task WaitRefreshInboxMessagesComplete(TimeSpan timeout)
        {
            return Task.CompletedTask;
        }

        public void SetInAppMessagesEnabled(bool enabled)
        {
        }

        public bool RegisterInAppMessage(string messageId)
        {
            // Accepts every id without queueing it.
            return true;
        }

        public void ShowInAppMessage()
        {
        }

        public void ClientInitialised() { }
    }
}
