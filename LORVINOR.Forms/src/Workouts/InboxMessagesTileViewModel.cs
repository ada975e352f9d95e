/*
 * Backs a dashboard tile that shows a capped preview of app-inbox messages and opens either one
 * message or the full inbox list. The cap is read once from app configuration when the tile is
 * built. LoadInboxMessages fetches from the inbox service, refills the same Messages collection in
 * place and sets MessagesListState so the view can show loading, the list, or an alternate state
 * when nothing came back. Both commands are created lazily, run through the injected execution
 * delegate and push a page onto navigation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.Messages;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Utilities;
using LORVINOR.Core.AppInbox;

namespace LORVINOR.Forms.Workouts
{
    public class InboxMessagesTileViewModel : ViewModelBase
    {
        #region Private Members

        private readonly IAppInboxService _appInboxService;
        private readonly int _inboxMessagesListViewShownItemsCount;
        private readonly IExecutionDelegate _executionDelegate;

        /// <summary>
        /// Created up front so Messages is never null before the first load; LoadInboxMessages
        /// changes the contents of this instance rather than assigning a new one.
        /// </summary>
        private ThreadSafeSmartObservableCollection<InboxMessage> _messages = new ThreadSafeSmartObservableCollection<InboxMessage>();
        private ContentViewState _messagesListState;

        #endregion

        #region Lifecycle

        public InboxMessagesTileViewModel(ContentPageBase pageBase, IExecutionDelegate execDelegate, IAppConfiguration appConfiguration, IAppInboxService appInboxService) : base(pageBase, null)
        {
            _executionDelegate = execDelegate;
            _appInboxService = appInboxService;

            // Stored in a readonly field, so later changes to the setting do not affect a tile
            // that already exists.
            _inboxMessagesListViewShownItemsCount = appConfiguration.Get(properties => properties.Settings.DashboardInboxMessagesListViewShownItemsCount);
        }

        #endregion

        #region Properties

        public ThreadSafeSmartObservableCollection<InboxMessage> Messages
        {
            get => _messages;
            set
            {
                if (Equals(_messages, value))
                {
                    return;
                }
                _messages = value;
                OnPropertyChanged(nameof(Messages));
            }
        }

        #endregion

        #region Commands

        public ICommand MessageSelectedCommand => LazyCommandInitializer(() => new ExtendedCommand<InboxMessage>(MessageSelectedHandler,
            _executionDelegate));
        public ICommand ShowMessagesCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowMessagesHandler, _executionDelegate));

        #endregion

        #region Public Methods

        public ContentViewState MessagesListState
        {
            get => _messagesListState;
            set
            {
                if (_messagesListState == value)
                {
                    return;
                }
                SetProperty(ref _messagesListState, value);
            }
        }

        public async Task LoadInboxMessages()
        {
            // Loading is set before the await so the view can show progress while the service call
            // is pending; if that call throws, nothing here resets the state, so it stays Loading.
            MessagesListState = ContentViewState.Loading;

            var inboxMessages = await _appInboxService.GetInboxMessagesAsync();
            //Take firsts X added messages
            if (inboxMessages.Count > 0)
            {
                // Reset replaces the contents in one step, and Take keeps at most the configured
                // count: with 12 messages and a count of 3, the first 3 are shown. A count of 0 or
                // less shows no messages but still sets Default.
                Messages.Reset(inboxMessages.Take(_inboxMessagesListViewShownItemsCount));
                MessagesListState = ContentViewState.Default;

            }
            else
            {
                // Clearing matters when loading again, because otherwise messages from the
                // previous load would stay in the collection behind the alternate state.
                Messages.Clear();
                MessagesListState = ContentViewState.AlternateA;
            }

        }

        #endregion

        #region Private Methods

        private async Task MessageSelectedHandler(InboxMessage message)
        {
            await PushPageAsync(new InboxMessageWebPage(message));
        }

        private async Task ShowMessagesHandler()
        {
            await PushPageAsync(new InboxMessagesPage());
        }

        #endregion
    }
}
