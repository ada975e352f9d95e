using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Newtonsoft.Json;
using LORVINOR.Core;
using LORVINOR.Core.Extensions;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using APFXModels = LORVINOR.APIProxy.GALDALIN;
using Logger = LORVINOR.Utilities.Logger;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms
{
    /// <summary>
    /// View model base.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IExecutionDelegate, IFlowController, IExtendedCommandAnalyticsPropertySource, IViewAppearanceDelegate
    {
        /// <summary>
        /// The linkhandled task.
        /// </summary>
        protected static Task<bool> LinkHandled = Task.FromResult(true);
        /// <summary>
        /// Keyed by command property name and filled by LazyCommandInitializer.
        /// </summary>
        private readonly Dictionary<string, ICommand> commands = new Dictionary<string, ICommand>();
        private ContentPageBase page;
        private string title;

        private RemoteConfigurableContentViewModel remoteConfigurableProperties;
        private int minimumMillisecondsRequiredBetweenBlockingOperations = 300;

        private List<WeakReference<ExtendedCommand>> registeredCommands = new List<WeakReference<ExtendedCommand>>();

        private bool _isAppTrackingPopupShow = false;

        private DateTime lastBlockingOperationStartTime = DateTime.UtcNow.Subtract(TimeSpan.FromSeconds(10)); // start with an arbitrary time that is longer ago than the minimumMillisecondsRequiredBetweenBlockingOperations
        private bool suspendOperations;
        private Task currentBlockingTask;

        /// <summary>
        /// Hidden so every subclass has to supply its owning page.
        /// </summary>
        private ViewModelBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:LORVINOR.Forms.ViewModelBase"/> class.
        /// </summary>
        /// <param name="pageBase">This view model's owning page.</param>
        /// <param name="parentExecutionDelegate">An execution delegate which might know when this view model should block. This is set in the case where this view model is nested inside another view model.</param>
        protected ViewModelBase(ContentPageBase pageBase, IExecutionDelegate parentExecutionDelegate = null)
        {
            this.Page = pageBase;

            if (!(this is RemoteConfigurableContentViewModel))
            {
                // The check stops a RemoteConfigurableContentViewModel from creating another one
                // of its own, which would repeat without end. A nested view model passes its
                // parent's execution delegate, so it blocks together with the parent.
                RemoteConfigurableProperties = new RemoteConfigurableContentViewModel(pageBase, parentExecutionDelegate ?? this);
            }
        }

        /// <summary>
        /// Back command.
        /// </summary>
        /// <value>The back command.</value>
        public virtual ICommand BackCommand =>
            this.LazyCommandInitializer(() =>
                new ExtendedCommand<NavBarBackButtonClickArgs>(async (args) =>
                {
                    if (args != null)
                    {
                        // Marks the nav bar click as consumed.
                        args.Handled = true;
                    }

                    // This endpoint can get called twice sometimes, via multiple subscribers of this Command.
                    // Subsequent invocations should be handled gracefully without an error. Therefore, use this not-so-clean code pattern.
                    await this.PopPageAsync();
                },
                    this,
                    canExecuteWhenBlocked: true,
                    feedbackGenerator: true));

        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        /// <value>The page.</value>
        protected ContentPageBase Page
        {
            get
            {
                return this.page;
            }

            private set
            {
                if (Equals(this.page, value))
                {
                    return;
                }

                this.page = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                // Ordinal comparison, so a change in case alone still raises a notification. Two
                // nulls count as equal.
                if (string.Equals(this.title, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.title = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the scaling factor to use for all layout-related calculations.
        /// </summary>
        /// <value>The height of the minimum.</value>
        public double LayoutScalingFactor
        {
            get
            {
                try
                {
                    // Design for iPhoneX width = 375 pt
                    // Allow for a minimum of 50% to negative its impact
                    double referenceDesignWidth = 375;
                    // Width divided by Density gives the width in device-independent units. For
                    // example, 1080 px at density 3 is 360, and 360 / 375 = 0.96. Wider screens
                    // clamp to 1, so layouts are never scaled up, and anything under 187.5 units
                    // clamps to 0.5.
                    return (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density / referenceDesignWidth).Clamp(0.5, 1);
                }
                catch (Exception ex)
                {
                    Logger.Current.Error(ex);
                    PFAssert.Fail("Error calculating LayoutScalingFactor");
                    // If the display info cannot be read, the value falls back to 1, which means
                    // no scaling.
                    return 1;
                }
            }
        }

        /// <summary>
        /// The app's remote-configurable properties.
        /// </summary>
        public virtual RemoteConfigurableContentViewModel RemoteConfigurableProperties
        {
            get => this.remoteConfigurableProperties;
            protected set
            {
                if (Equals(this.remoteConfigurableProperties, value))
                {
                    return;
                }

                this.remoteConfigurableProperties = value;
                this.OnPropertyChanged();
            }
        }

        #region Services

        // The registered services, read from Dependencies on every access, under the names the view models use.
        protected static IStateMachine StateMachine => Dependencies.StateMachine;
        protected static IPFX GALDALINServices => Dependencies.GALDALINServices;
        protected static INativeUIService NativeUIService => Dependencies.NativeUIService;
        protected static IShareService ShareService => Dependencies.ShareService;
        protected static LORVINOR.DTO.IGeocoder Geocoder => Dependencies.Geocoder;
        protected static IDeviceGPSAvailability DeviceGPSAvailability => Dependencies.DeviceGPSAvailability;
        protected static LORVINOR.Core.Purchase.IInAppPurchaseService InAppPurchaseService => Dependencies.InAppPurchaseService;
        protected static IInClubJoinHelper InClubJoin => Dependencies.InClubJoin;
        protected static IAppEvents AppEvents => Dependencies.AppEvents;
        protected static IFeatureAvailability FeatureAvailability => Dependencies.FeatureAvailability;
        protected static LORVINOR.Core.IDeviceService DeviceService => Dependencies.DeviceService;
        protected static LORVINOR.Core.AppInbox.IAppInboxService AppInboxService => Dependencies.AppInboxService;
        protected static ILocalize Localize => Dependencies.Localize;

        #endregion

        /// <summary>
        /// Occurs when property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        /// <returns>The property changed.</returns>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <returns>The property.</returns>
        /// <param name="storage">Storage.</param>
        /// <param name="value">Value.</param>
        /// <param name="propertyName">Property name.</param>
        /// <param name="additionalPropertyNamesToNotify">A list of additional property names to notify in addition to <paramref name="propertyName"/>.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = "", List<string> additionalPropertyNamesToNotify = null)
        {
            // When the value is unchanged, nothing is stored or raised and the result is false.
            // The additional names are raised after the main one, and a null list raises none.
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;

            this.OnPropertyChanged(propertyName);
            foreach(var name in additionalPropertyNamesToNotify.AsNotNull())
            {
                this.OnPropertyChanged(name);
            }
            return true;
        }

        #region Navigation

        /// <summary>
        /// Tries to push page asynchronously.
        /// </summary>
        protected async Task TryPushPageAsync(Page page, bool animated = true)
        {
            if (this.CanNavigate(page, modal: false))
                await this.PushPageAsync(page, animated);
        }

        /// <summary>
        /// Pushes page asynchronously.
        /// </summary>
        /// <returns>The page async.</returns>
        /// <param name="page">Page.</param>
        protected async Task PushPageAsync(Page page, bool animated = true)
        {
            try
            {
                if (page is ContentPageBase contentPageBase)
                {
                    // The dismissal handler resolves the pushed page's own view model through its
                    // BindingContext at the time it fires, so DismissPage on that page pops
                    // through that page's navigation.
                    contentPageBase.PageNeedsDismissal += (s, a) => (contentPageBase.BindingContext as ViewModelBase)?.PopPageAsync(a);
                }

                await this.Page?.Navigation?.PushAsync(page, animated);
            }
            catch (InvalidOperationException e)
            {
                Logger.Current.Error(e, "Failed to push page onto navigation stack.");
            }
        }

        /// <summary>
        /// Pops the page asynchronously if it is not already popped.
        /// </summary>
        protected async Task PopPageAsync(bool animated = true)
        {
            try
            {
                // Popping only while the page is visible makes a second call for the same page do
                // nothing. BackCommand depends on this when it fires twice.
                if (this.Page.IsVisibleOnScreen)
                {
                    await this.Page?.Navigation?.PopAsync(animated);
                }
            }
            catch (Exception e)
            {
                Logger.Current.Error(e, "Failed to pop page from navigation stack.");
            }
        }

        /// <summary>
        /// If the page is in the nav stack, pops to it. Otherwise, pushes a new
        /// </summary>
        public async Task PopToOrPushPageAsync<T>(Func<T> createPageFunc) where T : Page
        {

            try
            {
                var navStack = this.Page?.Navigation?.NavigationStack;
                if (navStack == null)
                {
                    throw new Exception("NavigationStack should not be null.");
                }
                if (navStack.Any(p => p.GetType() == typeof(T)))
                {
                    var count = navStack.Count;
                    if (!navStack.Take(count - 1).Any(p => p.GetType() == typeof(T)))
                    {
                        return;
                    }
                    // Walks down from just below the top page and removes every page above the
                    // nearest page of type T. The final pop then takes off the top page and
                    // reveals that T page. For example, with [Root, T, A, B], A is removed and B
                    // is popped.
                    for (var i = count - 2; navStack[i].GetType() != typeof(T); i--)
                    {
                        this.RemovePage(navStack[i]);
                    }
                    await this.PopPageAsync();
                    return;
                }

                // The factory is called only when no page of type T is on the stack.
                await this.PushPageAsync(createPageFunc(), true);
            }
            catch (Exception e)
            {
                Logger.Current.Error(e, "Failed to 'pop to or push' (navigate to) page.");
            }

        }

        /// <summary>
        /// Pops to root page asynchronously.
        /// </summary>
        /// <returns>The to root page async.</returns>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        /// <param name="checkModalStack">If set to <c>true</c> check if a modal page is present and pop it.  If it's not present, perform no action.
        /// This is here since we don't have a way to check if we're currently on the modal stack.</param>
        protected async Task PopToRootAsync(bool animated = true, bool checkModalStack = false)
        {
            if (checkModalStack)
            {
                var modalStack = this.Page?.Navigation?.ModalStack;
                // With checkModalStack set, nothing at all happens when no modal page is shown.
                // Otherwise the modal page is popped first, and then the underlying stack is
                // popped to root.
                if (!(modalStack?.Any() ?? false))
                {
                    return;
                }
                await this.PopPageModalAsync();
            }

            // before detroying the root page, clean its references
            var pagesToCleanup = this.Page?.Navigation?.NavigationStack?.Clone(1)?.ToList();
            await this.Page?.Navigation?.PopToRootAsync(animated);
            foreach (var p in pagesToCleanup.AsNotNull())
            {
                p.CleanupPage();
            }
            pagesToCleanup?.Clear();
        }

        /// <summary>
        /// Returns the root page of the NavigationStack, or null if there are no pages in the NavigationStack.
        /// </summary>
        protected Page GetRootPage()
        {
            return this.Page?.Navigation?.NavigationStack?.FirstOrDefault();
        }

        /// <summary>
        /// Removes the page from the current NavigationStack of this ViewModel.
        /// </summary>
        protected void RemovePage(Page page)
        {
            this.Page?.Navigation?.RemovePage(page);

            // clean up references only for the page not on top of the stack
            page?.CleanupPage();
        }

        /// <summary>
        /// Tries to push page modal asynchronously.
        /// Made public to support intra-flow navigation.
        /// </summary>
        public async Task TryPushPageModalAsync(Page page, bool animated = true)
        {
            if (this.CanNavigate(page, modal: true))
                await this.PushPageModalAsync(page, animated);
        }

        /// <summary>
        /// Pushes page modal asynchronously.
        /// </summary>
        /// <returns>The page modal async.</returns>
        /// <param name="page">Page.</param>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        public async Task PushPageModalAsync(Page page, bool animated = true)
        {
            // A null page is ignored.
            if (page != null)
            {
                if (page is ContentPageBase pagemodal)
                {
                    // The dismissal of a modal page is routed to this presenting view model, which
                    // pops its own modal stack.
                    pagemodal.PageNeedsDismissal += (s, a) => this.PopPageModalAsync(a);
                }
                else if (page is NavigationPage)
                {
                    // For a NavigationPage, the handler is wired on its root page when that root
                    // is a ContentPageBase. Otherwise DismissPage on that page has no handler to
                    // call.
                    var modalContentPage = ((NavigationPage)page).RootPage as ContentPageBase;

                    // bind the dismissal event for cross platforms and app quit
                    if (modalContentPage != null)
                    {
                        modalContentPage.PageNeedsDismissal += (s, a) => this.PopPageModalAsync(a);
                    }
                }
                await this.Page?.Navigation?.PushModalAsync(page, animated);
            }
        }

        /// <summary>
        /// Pops the page modal asynchronously.
        /// </summary>
        protected async Task PopPageModalAsync(bool animated = true)
        {
            try
            {
                var currentModalPage = this.Page?.Navigation?.ModalStack?.LastOrDefault();
                // Returns without popping when the modal stack is empty, because there is then no
                // current modal page.
                if (!this.IsCurrentModalPage(currentModalPage))
                {
                    return;
                }
                await this.Page?.Navigation?.PopModalAsync(animated);

                // clean up references only for the page not on top of the stack
                currentModalPage?.CleanupPage();
            }
            catch (Exception e)
            {
                Logger.Current.Error(e, "Failed to pop modal page from navigation stack.");
            }
        }

        /// <summary>
        /// Pops the page as either a regular page or modal page.
        /// </summary>
        protected async Task PopPageOrModalPageAsync(Page page, bool animated = true)
        {
            if (this.IsCurrentModalPage(page))
            {
                await this.PopPageModalAsync(animated);
            }
            else
            {
                await this.PopPageAsync(animated);
            }
        }

        /// <summary>
        /// Tries to insert the page before and close the page asynchronously.
        /// </summary>
        protected async Task TryInsertPageBeforeAndClosePage(Page page, Page beforePage, bool animated)
        {
            // The new page is inserted below the current one and the current one is then popped,
            // so it replaces this page. The insert is refused when a page of the same type is
            // already on the stack.
            if (this.CanNavigate(page, modal: false))
            {
                this.Page?.Navigation?.InsertPageBefore(page, beforePage);
                await this.PopPageAsync(animated);
            }
        }

        /// <summary>
        /// Inserts the page before and close the page asynchronously.
        /// </summary>
        protected async Task InsertPageBeforeAndClosePage(Page page, Page beforePage, bool animated)
        {
            this.Page?.Navigation?.InsertPageBefore(page, beforePage);
            await this.PopPageAsync(animated);
        }

        /// <summary>
        /// Dismisses the page.
        /// </summary>
        protected void DismissPage(bool animated = true)
        {
            // The dismissal handler exists only when the page was pushed through PushPageAsync or
            // PushPageModalAsync. Otherwise this asserts and does nothing.
            if (this.Page != null && this.Page.PageNeedsDismissal != null)
            {
                this.Page?.PageNeedsDismissal?.Invoke(this, animated);
            }
            else
            {
                PFAssert.Fail("Unable to dismiss the page.");
            }
        }

        /// <summary>
        /// Override this method to perform cleanup after a Page is popped. This is necessary to avoid memory leaks, since WeakReferences are NOT enough to
        /// keep Pages and ViewModels from leaking.
        /// </summary>
        public virtual void OnPageCleanup()
        {
        }

        #endregion

        /// <summary>
        /// Lazy initializer for a command. Use this method to initialize ICommand properties on this ViewModel. If more properties or commands are needed for this class,
        /// simply add them to this method.
        /// </summary>
        /// <param name="initializer">A method which initializes a command for the given key.</param>
        /// <param name="name">Name.</param>
        protected ICommand LazyCommandInitializer(Func<ICommand> initializer, [CallerMemberName] string name = null)
        {
            PFAssert.IsTrue(initializer != null, "Command initializer should not be null!");
            // Commands are cached by the calling property's name. The initializer runs only on the
            // first access, and every later access returns the same instance, so its subscribers
            // stay attached.
            if(this.commands.ContainsKey(name))
            {
                return this.commands[name];
            }

            var result = initializer();
            this.commands.AddOrUpdate(name, result);
            return result;
        }

        /// <summary>
        /// Determines whether this instance can handle the link based on the passed in data.
        /// </summary>
        /// <returns><c>true</c> if this instance can handle the specified data; otherwise, <c>false</c>.</returns>
        /// <param name="data">Data.</param>
        public virtual Task<bool> HandleLink(LinkIntent data)
        {
            // The default handles no links. Subclasses override this to claim the ones they
            // support.
            return Task.FromResult(false);
        }

        // should we block the origin link from redirecting us
        // to another page specified by the BE
        public virtual bool BlockLink()
        {
            // The default never blocks redirection.
            return false;
        }

        /// <summary>
        /// Gets the analytics properties specific to the flow or ViewModel.
        /// </summary>
        /// <returns>The analytics properties.</returns>
        /// <param name="command">Extended command for which to get the analytics properties.</param>
        public virtual AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            return new AnalyticsProperties();
        }

        /// <summary>
        /// Called whenever this View Model's view appears.
        /// </summary>
        public virtual void OnAppearing()
        {
            // We only have to notify about 1 property to Binding Content (all binding, FodyWeavers)
            OnPropertyChanged("OnAppearingIndicator");
        }

        /// <summary>
        /// Runs the service request and shows a popup for any service error in the result.
        /// </summary>
        /// <returns>The <see cref="T:IPFXServices"/> with <c>response</c> .</returns>
        /// <param name="func"> Func service.</param>
        protected virtual async Task<GALDALINServicesResponse<T>> ProcessRequest<T>(Func<IPFX, Task<GALDALINServicesResponse<T>>> func)
        {
            var response = await func(Dependencies.GALDALINServices);
            // A popup is shown only for a GALDALINException that carries a response body. The response
            // is returned in every case, so callers still have to inspect Error themselves.
            if (response.Error is GALDALINException error && error.Response != null)
            {
                ProcessGALDALINException(error);
            }
            return response;
        }

        /// <summary>
        /// Check connectivity to the internet
        /// </summary>
        public virtual bool CheckConnection
        {
            // Only full Internet access counts. Local or constrained access returns false.
            get => Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        /// <summary>
        /// Show a popup notifying no connection to the internet
        /// </summary>
        public void ShowConnectionErrorPopup()
        {
            PopupOptionModel modelOptions = new PopupOptionModel
            {
                Title = Strings.General_NotAvailable_Title,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                PrimaryCommand = this.BackCommand,
                IgnoreClickOutside = true
            };

            var nonInternetPopup = new ExtendedConfirmationPopup(Strings.General_Error_NoInternet, modelOptions);
            // Not awaited, so this method returns while the popup is still open.
            nonInternetPopup.ShowAsync().DoNotAwait();
        }

        public async Task ShowAppTrackingPermissionPopup()
        {
            if (!_isAppTrackingPopupShow)
            {
                // The flag is set before the first await, so a call made while the alert is open
                // does not show a second one. Nothing resets it, so this runs at most once per
                // view model instance.
                _isAppTrackingPopupShow = true;

                IDialogService dialogService = Dependencies.Get<IDialogService>();

                await dialogService.ShowAlertAsync(AppConfiguration.Current.Get((IConfigurationProperties x) => x.Settings.AppTrackingPopupMessage),
                   AppConfiguration.Current.Get((IConfigurationProperties x) => x.Settings.AppTrackingPopupTitle),
                   Strings.Next);

                var appTrackingPermission = Dependencies.Get<IAppTrackingPermission>();

                // The system permission check runs only after the user dismisses the explanatory
                // alert.
                appTrackingPermission.CheckAppTrackingPermission();
            }
        }

        /// <summary>
        /// Processes the GALDALIN exception.
        /// </summary>
        /// <param name="error">Error.</param>
        private static void ProcessGALDALINException(GALDALINException error)
        {
            try
            {
                var e = JsonConvert.DeserializeObject<ErrorResponse>(error.Response);
                // Only the first error's message is shown. If there is no message, or the body
                // cannot be deserialized, no popup appears, and the latter case is only logged.
                var message = e?.Errors?.FirstOrDefault()?.Message;
                if (message != null)
                {
                    PopupOptionModel modelOptions = new PopupOptionModel
                    {
                        Title = Strings.General_ErrorOccurredTitle,
                        SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                        PrimaryButtonText = Strings.General_OkText
                    };
                    var popup = new ExtendedConfirmationPopup(message, modelOptions);
                    popup.ShowAsync().DoNotAwait();
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
            }
        }

        private bool CanNavigate(Page page, bool modal)
        {
            var navigationStack = modal ? this.Page?.Navigation?.ModalStack : this.Page?.Navigation?.NavigationStack;
            // Duplicates are judged by runtime type, so a second instance of a page type already
            // on the chosen stack is refused. A null page, or no reachable stack, also refuses
            // navigation.
            bool canNavigate = page != null && navigationStack != null && !navigationStack.Any(x => x.GetType().Equals(page.GetType()));
            if (!canNavigate)
            {
                Logger.Current.Debug("Attempted to push multiple of the same page onto Navigation stack. Skipping this push.");
            }
            return canNavigate;
        }

        private bool IsCurrentModalPage(Page page)
        {
            var currentPage = this.Page?.Navigation?.ModalStack?.LastOrDefault();
            bool isCurrentModalPage = currentPage != null && currentPage == page;
            // A TransparentNavigationPage wraps the visible page, so a page counts as current when
            // it is that wrapper's CurrentPage.
            if (!isCurrentModalPage && currentPage is TransparentNavigationPage transparentNavigationPage)
            {
                isCurrentModalPage = transparentNavigationPage.CurrentPage == page;
            }
            return isCurrentModalPage;
        }

        /// <summary>
        /// Call this method with the same code path used to post new data, to avoid letting the user post data while a Preview Session is active. Is first will
        /// check if preview mode is enabled, and if so, it will show a toast and then return without executing the task.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <param name="suspendMessage">Suspend message.</param>
        protected Task SuspendIfPreviewModeEnabled(Func<Task> task, string suspendMessage = null)
        {
            // In preview mode the work is never invoked. The user gets a toast instead, with the
            // default message when none is given, and the caller receives an already completed
            // task.
            if (TransparentNavigationPage.PreviewModeEnabled)
            {
                var toastOptions = suspendMessage ?? Resources.Strings.PreviewMode_ActionCancelled;
                Acr.UserDialogs.UserDialogs.Instance.Toast(toastOptions);
                return Task.CompletedTask;
            }
            return task?.Invoke();
        }

        /// <summary>
        /// Call this method with the same code path used to post new data, to avoid letting the user post data while a Preview Session is active. Is first will
        /// check if preview mode is enabled, and if so, it will show a toast and then return without executing the action.
        /// </summary>
        /// <param name="action">Action.</param>
        /// <param name="suspendMessage">Suspend message.</param>
        protected void SuspendIfPreviewModeEnabled(Action action, string suspendMessage = null)
        {
            // Same rule as the Task overload: in preview mode the action is skipped and only the
            // toast is shown.
            if (TransparentNavigationPage.PreviewModeEnabled)
            {
                var toastOptions = suspendMessage ?? Resources.Strings.PreviewMode_ActionCancelled;
                Acr.UserDialogs.UserDialogs.Instance.Toast(toastOptions);
                return;
            }
            action.Invoke();
        }

        /// <summary>
        /// Analytics tracking for Deep Linking endpoints.
        /// </summary>
        /// <param name="data">Data.</param>
        protected void TrackWrongLink(LinkIntent data)
        {
            var properties = new AnalyticsProperties();

            properties.AddOrUpdate(Analytics.PropertyKeys.ClassName, nameof(PredefinedWorkoutsViewModel));
            properties.AddOrUpdate(Analytics.PropertyKeys.MethodName, nameof(HandleLink));
            properties.AddOrUpdate(Analytics.PropertyKeys.LinkIntentType, data?.IntentType.ToString());

            properties.AddOrUpdate(Analytics.PropertyKeys.LinkURL, data?.Link);

            Analytics.Current.TrackEvent(Analytics.EventKeys.LinkingFailure, properties);
        }

        /// <summary>
        /// The minimum number of milliseconds required between blocking operations.
        /// </summary>
        /// <value>The minimum milliseconds required between blocking operations.</value>
        protected int MinimumMillisecondsRequiredBetweenBlockingOperations
        {
            get => this.minimumMillisecondsRequiredBetweenBlockingOperations;
            set
            {
                if (this.minimumMillisecondsRequiredBetweenBlockingOperations == value)
                {
                    return;
                }

                this.minimumMillisecondsRequiredBetweenBlockingOperations = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Used to determine whether this ContentView is blocked after 'registering' a task that will block it. This needs to be wired thru to all classes that call
        /// BlockingTaskCommand. Since there should almost always be a 'Loading' popup or spinner when ListView or ListRow actions are blocked, this could be refined by
        /// having an IBlockable interface with a dedicated string basis showing why an operation is blocked (only for ListView or ListRow ViewModels?).
        /// </summary>
        /// <returns><c>true</c> if a tracked blocking task is still running, one started too recently, or operations are suspended; otherwise, <c>false</c>.</returns>
        public virtual bool IsBlocked(int? minimumMillisecondsBetweenExecutions = null)
        {
            // Return the block with highest priority:
            // 1. A task that's currently running (most expensive, don't even allow a second call once the expensive one starts)
            if (this.currentBlockingTask != null
                && !this.currentBlockingTask.IsCompleted
                && !this.currentBlockingTask.IsCanceled
                && !this.currentBlockingTask.IsFaulted)
            {
                return true;
            }
            // 2. A task that started too recently (more expensive but not much more, don't allow repeated work that was executed previously)
            var minimumMillisecondsBetweenExecutionsSafe = minimumMillisecondsBetweenExecutions ?? this.MinimumMillisecondsRequiredBetweenBlockingOperations;
            // 3. Whatever the current modal popup is forcing us to wait for (this is suspendOperations, below)

            return this.suspendOperations || (DateTime.UtcNow.Subtract(this.lastBlockingOperationStartTime).TotalMilliseconds < Math.Max(minimumMillisecondsBetweenExecutionsSafe, this.MinimumMillisecondsRequiredBetweenBlockingOperations));
        }

        protected virtual int MinimumMillisecondsBetweenListViewSelections => 500;

        public void TrackBlockingTask(Task t)
        {
            // Only the most recent task is tracked. Calling this again replaces the earlier one,
            // even if that one is still running.
            this.currentBlockingTask = t;
            this.lastBlockingOperationStartTime = DateTime.UtcNow;

            // Commands that were disabled because the task was running are told to re-query
            // CanExecute once the task ends, whatever its outcome.
            this.currentBlockingTask.ContinueWith(result =>
            {
                ReevaluateBlockedStatus();
            });
            // A one-shot timer re-queries the commands when the time window ends, so they become
            // enabled again without any other trigger. The interval is read now, so later changes
            // to the minimum do not affect this timer. With the default, that happens 300 ms after
            // this call.
            var timer = new Timer(this.MinimumMillisecondsRequiredBetweenBlockingOperations);
            timer.AutoReset = false;
            timer.Elapsed += (sender, e) =>
            {
                // The timer's clock is not DateTime.UtcNow, which IsBlocked reads: it may tick a few ms before the
                // window has passed by that clock, and a re-query then would leave the commands disabled for good.
                var remaining = this.MinimumMillisecondsRequiredBetweenBlockingOperations - DateTime.UtcNow.Subtract(this.lastBlockingOperationStartTime).TotalMilliseconds;
                if (remaining > 0)
                {
                    timer.Interval = remaining + 1;
                    timer.Start();
                    return;
                }
                ReevaluateBlockedStatus();
                timer.Dispose();
            };
            timer.Start();
        }

        public void SuspendOperations()
        {
            // Commands are re-queried only when the suspended state actually changes, so repeated
            // calls do nothing.
            if(!this.suspendOperations)
            {
                this.suspendOperations = true;
                this.ReevaluateBlockedStatus();
            }
        }

        public void ResumeOperations()
        {
            if(this.suspendOperations)
            {
                this.suspendOperations = false;
                this.ReevaluateBlockedStatus();
            }
        }

        public void RegisterCommand(ExtendedCommand command)
        {
            // Held weakly so that registering does not keep commands alive. Entries whose command
            // has been collected stay in the list and are skipped.
            this.registeredCommands.Add(new WeakReference<ExtendedCommand>(command));
        }

        public void ReevaluateBlockedStatus()
        {
            foreach(var reference in this.registeredCommands)
            {
                ExtendedCommand command;
                if(reference.TryGetTarget(out command))
                {
                    command.RaiseCanExecuteChanged();
                }
            }
        }
    }
}
