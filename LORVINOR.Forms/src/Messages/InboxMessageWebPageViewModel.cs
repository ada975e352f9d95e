/*
 * Shows an inbox message's web page and marks the message read when the page appears. IsLoading
 * starts true and is cleared by PageLoadedCommand once the first navigation completes. After that,
 * NavigatingCommand checks each navigation for a deep link and, if one is found, returns to the
 * root page and passes the link to the deep link handler.
 */
using LORVINOR.Core;
using LORVINOR.OSDepend.Salesforce;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms.Messages
{
    public class InboxMessageWebPageViewModel : ViewModelBase
    {
        private InboxMessage message;

        public InboxMessageWebPageViewModel(ContentPageBase pageBase, InboxMessage message) : base(pageBase)
        {
            this.message = message;

            // The web view source is built once from the message URL.
            UrlSource = new UrlWebViewSource { Url = message.Url, };
            Title = "Message";
        }

        private UrlWebViewSource urlSource;

        public UrlWebViewSource UrlSource
        {
            get { return urlSource; }
            set
            {
                if (Equals(urlSource, value))
                    return;
                urlSource = value;
                OnPropertyChanged();
            }
        }

        private bool isLoading = true;

        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                if (isLoading == value)
                    return;
                SetProperty(ref isLoading, value);
                // Bound views are told to re-read NavigatingCommand whenever the loading state
                // flips.
                OnPropertyChanged("NavigatingCommand");
            }
        }

        public Command AppearingCommand
        {
            get
            {
                // A new Command is returned on each read.
                return new Command(async () =>
                {
                    await AppInboxService.MarkInboxMessageReadAsync(message);
                });
            }
        }

        public ICommand PageLoadedCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand<WebNavigatedEventArgs>
                        (PageLoadedHandler, this, commandName: nameof(InboxMessagesViewModel) + ".PageLoaded"));
            }
        }

        private void PageLoadedHandler(WebNavigatedEventArgs eventArgs)
        {
            IsLoading = false;
        }
		
        public ICommand NavigatingCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand<WebNavigatingEventArgs>
                        (NavigatingHandler, this, commandName: nameof(InboxMessagesViewModel) + ".NavigatingCommand"));
            }
        }

        private void NavigatingHandler(WebNavigatingEventArgs eventArgs)
        {
            // Navigations while the message page is still loading are skipped, so the page's own
            // first load is not taken for a deep link.
            if (!IsLoading)
            {
                var intent = new LinkIntent(eventArgs.Url);
                // Only links whose intent type is not the default value are handled; other
                // navigations pass through this handler untouched.
                if (intent.IntentType != default(LinkIntent.IntentTypes))
                {
                    // Runs on the main thread: it pops to the root page without animation first,
                    // then handles the deep link from there.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await PopToRootAsync(false);
                        DeepLinkUtilities.HandleDeepLink(intent);
                    });
                }
            }
        }
    }
}
