/*
 * Debug screen state for switching the app-wide inbox service between the one registered at
 * startup and one built over a mock message source and a mock badge service. The mock source and
 * the default service are static, so generated messages persist across visits to the screen, and
 * the captured default can always be restored. OnAppear syncs the toggle from the current
 * registration. The generate, create and clear commands act only while the mock is enabled.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.OSDepend;
using LORVINOR.OSDepend.Mocks;
using Xamarin.Forms;
using LORVINOR.Core.AppInbox;

namespace LORVINOR.Forms.Debug
{
    public class InboxMessagesDebugSettingsViewModel : ViewModelBase
    {
        private bool isMockInboxServiceEnabled;
        /// <summary>
        /// Read once when the type is first used, so it keeps the service that was registered
        /// before any toggling. It is used to restore the default and to detect whether the mock is
        /// active.
        /// </summary>
        private static readonly IAppInboxService DefaultAppInboxService;
        /// <summary>
        /// Static, so messages it holds survive new instances of this view model and each
        /// AppInboxService built over it.
        /// </summary>
        private static readonly SalesforceServiceMock SalesforceServiceMock;
        private static readonly IAppBadgeService AppBadgeService;
        /// <summary>
        /// Kept as text for binding, defaulting to "1", and parsed only when generating.
        /// </summary>
        private string generatedMessageCount = 1.ToString();
        private DateTime sendDate;
        private TimeSpan sendTime;
        private string subject;
        private string webPageUrl;
        
        static InboxMessagesDebugSettingsViewModel()
        {
            DefaultAppInboxService = Dependencies.AppInboxService;
            SalesforceServiceMock = new SalesforceServiceMock();
            AppBadgeService = new AppBadgeServiceMock();
        }

        public InboxMessagesDebugSettingsViewModel(ContentPageBase pageBase) : base(pageBase, null)
        {
        }

        /// <summary>
        /// Each read of these properties builds a new Command wrapping the matching handler.
        /// </summary>
        public Command AppearingCommand => new Command(async () => await OnAppear());
        public Command GenerateMessagesCommand => new Command(async () => await OnGenerateMessages());
        public Command CreateCustomMessageCommand => new Command(async () => await OnCreateCustomMessage());
        public Command ClearAllMessagesCommand => new Command(async () => await OnClearAllMessages());

        public bool IsMockInboxServiceEnabled
        {
            get => isMockInboxServiceEnabled;
            set
            {
                if (isMockInboxServiceEnabled != value)
                {
                    isMockInboxServiceEnabled = value;
                    OnPropertyChanged(nameof(IsMockInboxServiceEnabled));
                    
                    // Each switch-on builds a new AppInboxService, but over the same static mock,
                    // so earlier mock messages reappear.
                    if (isMockInboxServiceEnabled)
                    {
                        /* Override global appInboxService for debug */
                        var service = new AppInboxService(SalesforceServiceMock, AppBadgeService);
                        Dependencies.Register<IAppInboxService, AppInboxService>(service);
                    }
                    else
                    {
                        // Requires the startup registration to be an AppInboxService, since the
                        // cast throws otherwise.
                        Dependencies.Register<IAppInboxService, AppInboxService>((AppInboxService)DefaultAppInboxService);
                    }
                }
            }
        }

        public string GeneratedMessageCount
        {
            get => generatedMessageCount;
            set
            {
                if (string.Equals(generatedMessageCount, value, StringComparison.Ordinal)) return;
                generatedMessageCount = value;
                OnPropertyChanged(nameof(GeneratedMessageCount));
            }
        }

        public DateTime SendDate
        {
            get => sendDate;
            set
            {
                if (DateTime.Equals(sendDate, value)) return;
                sendDate = value;
                OnPropertyChanged(nameof(SendDate));
            }
        }

        public TimeSpan SendTime
        {
            get => sendTime;
            set
            {
                if (TimeSpan.Equals(sendTime, value)) return;
                sendTime = value;
                OnPropertyChanged(nameof(SendTime));
            }
        }

        public string Subject
        {
            get => subject;
            set
            {
                if (string.Equals(subject, value, StringComparison.Ordinal)) return;
                subject = value;
                OnPropertyChanged(nameof(Subject));
            }
        }

        public string WebPageUrl
        {
            get => webPageUrl;
            set
            {
                if (string.Equals(webPageUrl, value, StringComparison.Ordinal)) return;
                webPageUrl = value;
                OnPropertyChanged(nameof(WebPageUrl));
            }
        }

        private async Task OnAppear()
        {
            // Sets the field rather than the property so the setter's re-registration is skipped.
            // The mock counts as active whenever the registered instance is not the captured
            // default.
            isMockInboxServiceEnabled = !ReferenceEquals(Dependencies.AppInboxService, DefaultAppInboxService);
            OnPropertyChanged(nameof(IsMockInboxServiceEnabled));

            // Prefills the form with today's date and the current time of day, held separately for
            // the date and time pickers.
            SendDate = DateTime.Now.Date;
            SendTime = DateTime.Now.TimeOfDay;
        }

        private async Task OnGenerateMessages()
        {
            if (IsMockInboxServiceEnabled)
            {
                // Does nothing if the text isn't a whole number in int range, including when it is
                // empty.
                if (!int.TryParse(GeneratedMessageCount, out var count)) return;
                SalesforceServiceMock.AddGeneratedMessages(count);
                
                // The alert's task is not awaited, so the handler finishes without waiting for the
                // user to dismiss it.
                Page.DisplayAlert(null, $"{count} messages generated", "Ok");
            }
        }
        
        private async Task OnCreateCustomMessage()
        {
            if (IsMockInboxServiceEnabled)
            {
                // Adds the time of day to the date, which is at midnight, so a date plus 14:30:00
                // gives that day at 14:30.
                var timestamp = SendDate + SendTime;
                SalesforceServiceMock.CreateInboxMessage(timestamp, Subject, WebPageUrl);
                
                Page.DisplayAlert(null, "Saved", "Ok");
                
                // Resets the form so the next custom message starts from the current moment with
                // empty text.
                SendDate = DateTime.Now.Date;
                SendTime = DateTime.Now.TimeOfDay;
                Subject = string.Empty;
                WebPageUrl = string.Empty;
            }
        }
        
        private async Task OnClearAllMessages()
        {
            if (IsMockInboxServiceEnabled)
            {
                // Empties only the mock's messages; the default service is left untouched.
                SalesforceServiceMock.ClearAllInboxMessages();
                
                Page.DisplayAlert(null, "Cleared", "Ok");
            }
        }
    }
}
