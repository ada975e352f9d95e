/*
 * Drives a web view that shows a welcome packet from a configured URL. The view's navigation
 * events reach the model through commands. A completed navigation clears IsLoading. Each
 * navigation start checks connectivity, and without internet it shows a popup whose OK button runs
 * BackCommand to pop the page.
 */
using System;
using System.Windows.Input;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class WelcomePacketViewModel : ViewModelBase
    {
        #region Constructor
        public WelcomePacketViewModel(ContentPageBase pageBase) : base(pageBase)
        {
            // The URL comes from app configuration at construction. The SourceUrl setter raises a
            // change notification so the bound web view loads it.
            SourceUrl = new UrlWebViewSource
            {
                Url = LORVINOR.Core.AppConfiguration.Current.Get(x => x.Settings.PFWelcomePacketUrl)
            };
            Title = Strings.PFWelcomePacketText;
        }

        #endregion

        #region Fields

        UrlWebViewSource sourceUrl;

        /// <summary>
        /// Starts true so the loading state shows until the first Navigated event.
        /// </summary>
        private bool isLoading = true;

        #endregion

        #region Properties

        public UrlWebViewSource SourceUrl
        {
            get { return sourceUrl; }
            set
            {
                // Assigning an equal value returns early and raises no change notification.
                if (Equals(sourceUrl, value))
                    return;

                sourceUrl = value;
                OnPropertyChanged("SourceUrl");
            }
        }

        public bool CheckConnection
        {
            // Only NetworkAccess.Internet counts as connected. Every other state, such as
            // ConstrainedInternet or Local, returns false.
            get { return Connectivity.NetworkAccess == NetworkAccess.Internet; }
        }

        /// <summary>
        /// Content loaded command
        /// </summary>
        public ICommand ContentLoadedCommand
        {
            get
            {
                return LazyCommandInitializer(
                  () => new ExtendedCommand<WebNavigatedEventArgs>(ContentLoadedHandler, executionDelegate: this)
                  , nameof(ContentLoadedCommand));
            }
        }

        public ICommand NavigatingCommand
        {
            get
            {
                return LazyCommandInitializer(
                  () => new ExtendedCommand<WebNavigatingEventArgs>(NavigatingHandler, executionDelegate: this)
                  , nameof(NavigatingCommand));
            }
        }

        /// <summary>
        /// Back Command to Go Back
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return LazyCommandInitializer(
                  () => new ExtendedCommand(async () =>
                  {
                      await PopPageAsync(true);
                  }, executionDelegate: this), nameof(BackCommand));
            }
        }

        /// <summary>
        /// Gets or sets whether the main view is loading
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                if (isLoading == value)
                    return;
                SetProperty(ref isLoading, value);
            }
        }
        #endregion

        #region functions
        private void ContentLoadedHandler(WebNavigatedEventArgs eventArgs)
        {
            // Runs on every Navigated event, whatever its result, so a failed load also clears the
            // loading state.
            IsLoading = false;
        }

        private void NavigatingHandler(WebNavigatingEventArgs eventArgs)
        {
            // The navigation is not cancelled here. Only the popup is shown, and that includes the
            // initial load of SourceUrl.
            if (!CheckConnection)
            {
                ShowError();
            }
        }

        public void ShowError()
        {
            PopupOptionModel optionModel = new PopupOptionModel
            {
                Title = Strings.General_NotAvailable_Title,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                PrimaryCommand = BackCommand,
                IgnoreClickOutside = true,
            };
            var popup = new ExtendedConfirmationPopup(Strings.General_Error_NoInternet, optionModel);
            // The popup is started without being awaited, so IsLoading is cleared at once.
            // IgnoreClickOutside is set and the primary button is bound to BackCommand.
            popup.ShowAsync().DoNotAwait();
            IsLoading = false;
        }
        #endregion


    }
}
