/*
 * Drives an inbox page that lists app inbox messages, lets the user open or delete them, and on
 * iOS can show a panel asking for push-notification permission instead of the list. The appearing
 * command subscribes to the inbox service's state-change event and loads messages. The
 * disappearing command unsubscribes. Visibility of the list, loading state, permission panel and
 * empty-list error all feed one computed IsListVisible flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.PushNotification;
using Xamarin.Forms;
using LORVINOR.Core;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Utilities;

namespace LORVINOR.Forms.Messages
{
    public class InboxMessagesViewModel : ViewModelBase
    {
        /// <summary>
        /// Keys for values persisted in KVPStore across sessions: whether the user accepted push
        /// notifications, and how many page appearances have passed since the last permission
        /// prompt.
        /// </summary>
        private const string KeyPushAlowed = "PushNotificationsAlowed";
        private const string KeyPushRequestCounter = "PushNotificationsRequestCounter";

        private SmartObservableCollection<InboxMessage> messages = new SmartObservableCollection<InboxMessage>();

        private bool noItemErrorVisible;

        private bool isLoading;

        private bool noPushPermission;

        public InboxMessagesViewModel(ContentPageBase pageBase) : base(pageBase)
        {
            Title = "Inbox";
        }

        public SmartObservableCollection<InboxMessage> Messages
        {
            get { return messages; }
            set
            {
                if (Equals(messages, value))
                {
                    return;
                }

                messages = value;
                OnPropertyChanged(nameof(NotNowCommand));
                OnPropertyChanged(nameof(Messages));
            }
        }

        public bool NoItemErrorVisible
        {
            get { return noItemErrorVisible; }
            set
            {
                if (noItemErrorVisible == value)
                {
                    return;
                }

                this.SetProperty(ref noItemErrorVisible, value);

                OnPropertyChanged(nameof(IsListVisible));
            }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                if (isLoading == value)
                {
                    return;
                }

                // Passing IsListVisible as a dependent name makes bindings re-read the computed
                // flag whenever loading starts or stops.
                this.SetProperty(ref isLoading, value, string.Empty, new List<string> { nameof(IsListVisible) });
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// The list shows only when nothing else occupies the page: no spinner, no permission panel
        /// and no empty-list error.
        /// </summary>
        public bool IsListVisible => !isLoading && !noPushPermission && !noItemErrorVisible;

        public bool NoPushPermission
        {
            get { return noPushPermission; }
            set
            {
                if (noPushPermission == value)
                {
                    return;
                }

                this.SetProperty(ref noPushPermission, value, string.Empty, new List<string> { nameof(IsListVisible) });
                OnPropertyChanged(nameof(NoPushPermission));
            }
        }

        public Command AppearingCommand => new Command(async () => await OnAppear());

        public Command DisappearingCommand => new Command(async () => await OnDisappear());

        public ICommand DeleteMessageCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand<string>(DeleteMessageHandler, executionDelegate: this, commandName: nameof(InboxMessagesViewModel) + ".DeleteMessage"), nameof(DeleteMessageCommand));
            }
        }

        public ICommand MessageSelectedCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand<InboxMessage>(MessageSelectedHandler, executionDelegate: this, commandName: nameof(InboxMessagesViewModel) + ".MessageSelected"), nameof(MessageSelectedCommand));
            }
        }

        public ICommand AllowNotificationsCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand(AllowNotificationsHandler, executionDelegate: this, commandName: nameof(InboxMessagesViewModel) + "." + nameof(AllowNotificationsCommand)), nameof(AllowNotificationsCommand));
            }
        }

        public ICommand NotNowCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand(NotNowHandler, executionDelegate: this, commandName: nameof(InboxMessagesViewModel) + "." + nameof(NotNowCommand)), nameof(NotNowCommand));
            }
        }

        private async Task OnAppear()
        {
            // Each inbox state change reloads the list while the page is shown. OnDisappear
            // removes this handler again.
            Dependencies.AppInboxService.AppInboxStateChanged += OnAppInboxStateChanged;

            if (IsRequestPushPermissionRequred())
            {
                NoPushPermission = true;
            } 

            // The spinner is shown only when there is nothing to display yet. On later appearances
            // the existing items stay visible while they refresh.
            IsLoading = !Messages.Any();
            await LoadItemsAsync();
            IsLoading = false;
        }

        /// <summary>
        /// Rotates a stored counter so the prompt recurs periodically rather than on every visit.
        /// For example, with an interval of 3 and a stored counter of 0, successive appearances
        /// store 1, 2, 3, 0, 1, and return true only for each 1. On other platforms, or once
        /// permission was accepted, the counter is left alone and the result is false.
        /// </summary>
        private bool IsRequestPushPermissionRequred()
        {
            bool isNotiFirstTime = Device.RuntimePlatform == "iOS" &&
                                    !KVPStore.GetValue<bool>(KeyPushAlowed);

            var counter = KVPStore.GetValue<int>(KeyPushRequestCounter);

            if (isNotiFirstTime)
            {
                if (counter < AppConfiguration.Current.Get(x => x.Settings.InboxMessagePermissionRequestInterval))
                {
                    counter++;
                }
                else
                {
                    counter = 0;
                }

                // The counter write is started but not awaited, so the check returns
                // synchronously.
                KVPStore.SetValueAsync(KeyPushRequestCounter, counter).ConfigureAwait(false);
            }

            return isNotiFirstTime && counter == 1;
        }

        private async Task OnDisappear()
        {
            Dependencies.AppInboxService.AppInboxStateChanged -= OnAppInboxStateChanged;
        }

        private async void OnAppInboxStateChanged(object sender, AppInboxStateChangedEventArgs args)
        {
            await LoadItemsAsync();
        }

        private async Task LoadItemsAsync()
        {
            // The error is cleared before fetching so it does not linger over freshly loaded
            // items.
            NoItemErrorVisible = false;
            var messages = await Dependencies.AppInboxService.GetInboxMessagesAsync();
            Messages.Reset(messages);
            // The empty-list error is suppressed while the permission panel is showing, so the two
            // never overlap.
            NoItemErrorVisible = !Messages.Any() && !NoPushPermission;
        }

        private async Task DeleteMessageHandler(string messageId)
        {
            // The service is called only for a non-null id. The local list is still searched and
            // updated either way.
            if (messageId != null)
            {
                await Dependencies.AppInboxService.DeleteInboxMessageAsync(messageId);
            }

            var messageToRemove = Messages.FirstOrDefault(model => model.Id == messageId);
            if (messageToRemove != null)
            {
                this.Messages.Remove(messageToRemove);
            }

            // Deleting the last message reveals the empty-list error without a reload.
            NoItemErrorVisible = !this.Messages.Any();
        }

        private async Task MessageSelectedHandler(InboxMessage message)
        {
            await PushPageAsync(new InboxMessageWebPage(message));
        }

        private async Task AllowNotificationsHandler()
        {
            // The accepted flag is stored first, so later appearances never prompt again, even if
            // the OS permission request is declined.
            await KVPStore.SetValueAsync(KeyPushAlowed, true);
            NoPushPermission = false;

            // Registration with the push plugin happens only when the platform grants permission.
            if (await Dependencies.NotificationService.GetPermission(true))
            {
                await Task.Run(() => { CrossPushNotification.Current.RegisterForPushNotifications(); });
            }

            await LoadItemsAsync();  
        }

        /// <summary>
        /// Dismisses the panel without storing acceptance, so the rotating counter can show it
        /// again later. The empty-list error replaces the panel if there are no messages.
        /// </summary>
        private void NotNowHandler()
        {
            NoPushPermission = false;
            NoItemErrorVisible = !this.Messages.Any();
        }
    }
}
