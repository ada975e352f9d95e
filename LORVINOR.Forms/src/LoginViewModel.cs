using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    public class LoginViewModel : ViewModelBase
    {
        readonly LoginPage loginPage;

        private bool isLoading = false;

        private string appVersion = string.Empty;
        public string AppVersion
        {
            get => this.appVersion;
            set => SetProperty(ref this.appVersion, value);
        }
        private string copyright = string.Empty;
        public string Copyright
        {
            get => this.copyright;
            set => SetProperty(ref this.copyright, value);
        }

        /// <summary>
        /// Computed on every read, so bound views see a change only when RefreshConnectivityLabel
        /// raises notifications for this and ConnectivityLabelIsVisible.
        /// </summary>
        public string ConnectivityText
        {
            get
            {
                if (!CheckConnection)
                {
                    return Resources.Strings.LoginNoInternetTextError;
                }
                return string.Empty;
            }
        }

        public bool ConnectivityLabelIsVisible => !string.IsNullOrWhiteSpace(ConnectivityText);

        public bool IsLoading
        {
            get => this.isLoading;
            set => SetProperty(ref this.isLoading, value);
        }
        public ICommand SignInCommand => LazyCommandInitializer(() => new ExtendedCommand(SignInHandler, this, "LoginViewModel.SignIn"));
        public ICommand SignUpCommand => LazyCommandInitializer(() => new ExtendedCommand(SignUpHandler, this, "LoginViewModel.SignUpCommand"));

        /// <summary>
        /// Unlike the other commands, this one is built anew on each read rather than through
        /// LazyCommandInitializer.
        /// </summary>
        public Command AppearingCommand => new Command(OnAppearing);

        public ICommand VersionTappedCommand => LazyCommandInitializer(() =>
            new ExtendedCommand(SendLogsToAnalytics, this, "LoginViewModel.VersionTapped"));

        public ICommand SupportRequestCommand => LazyCommandInitializer(() =>
            new ExtendedCommand(SupportRequestHandler, this, "LoginViewModel.SupportRequest"));

        /// <summary>
        /// Guards IsLoading writes made both by LoginWeb and by the delayed Task.Run continuations
        /// started from its callbacks.
        /// </summary>
        readonly object loadingLock = new object();

        public LoginViewModel(LoginPage page) : base(page)
        {
            this.loginPage = page;
            // With VersionString "2.3.1" and BuildTag "beta", AppVersion ends up as "V 2.3.1
            // (beta)"; an empty or whitespace tag leaves it as "V 2.3.1".
            this.AppVersion = $"V {AppInfo.VersionString}";

            if (!string.IsNullOrWhiteSpace(Core.Environment.BuildTag))
            {
                this.AppVersion = $"{this.AppVersion} ({Core.Environment.BuildTag})";
            }

            this.Copyright = AppConfiguration.Current.GetLocalized(
                x => x.Settings.Copyright);
        }

        async Task SignInHandler()
        {
            // The popup does not end the handler; it goes on to the migration check and page push.
            if (!CheckConnection)
            {
                ShowConnectionErrorPopup();
            }

            // A true result means the migration page was pushed, and the login flow is skipped.
            if (await PushMigrationPageIfNecessary())
            {
                return;
            }

            // A mode matching none of the three cases falls to default and opens nothing.
            switch (Core.Dependencies.FeatureAvailability.LoginFlowMode.Status)
            {
                case LoginFlowMode.Guided:
                    await PushPageAsync(new GuidedLoginCredentialsPage());
                    break;
                case LoginFlowMode.Native:
                    await PushPageAsync(new NativeLoginCredentialsPage());
                    break;
                case LoginFlowMode.WebView:
                    LoginWeb();
                    break;
                default:
                    break;
            }
        }

        async Task SignUpHandler()
        {
            if (!CheckConnection)
            {
                ShowConnectionErrorPopup();
            }

            await TryPushPageAsync(new GALDALINCreateAccountPage());
        }

        async Task<bool> PushMigrationPageIfNecessary()
        {
            if (MigratePage.ShouldShowMigrationWizard)
            {
                // The push is marshalled onto the main thread before the method reports true.
                await Device.InvokeOnMainThreadAsync(async () => await PushPageAsync(new MigratePage()));
                return true;
            }

            return false;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            RefreshConnectivityLabel();
        }

        void SendLogsToAnalytics()
        {
            LoggerHistoryWrapperException.Track(true);
        }

        async Task SupportRequestHandler()
        {
            await PushPageAsync(new SupportRequestPage());
        }

        void RefreshConnectivityLabel()
        {
            OnPropertyChanged(nameof(ConnectivityText));
            OnPropertyChanged(nameof(ConnectivityLabelIsVisible));
        }

        internal async Task NotifyUserMigrationInitiated()
        {
            // Popping to root first leaves the check-email page directly above the root page.
            await PopToRootAsync();
            await PushPageAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.UserMigration));
        }

        private void LoginWeb()
        {
            // Each path that clears IsLoading calls ResumeOperations first.
            SuspendOperations();
            lock (loadingLock)
            {
                IsLoading = true;
            }

            // The first callback always resumes operations and schedules IsLoading to clear. The
            // second one does so only while IsLoading is still true and its argument is false, and
            // it refreshes the connectivity label in every case.
            AuthenticationManager.LogInUniversal(
                loginPage,
                (() =>
                {
                    ResumeOperations();

                    Task.Run(async () =>
                    {
                        // IsLoading stays true for 500 ms after operations resume, then is cleared
                        // on a thread-pool thread under the same lock.
                        await Task.Delay(500);
                        lock (loadingLock)
                        {
                            IsLoading = false;
                        }
                    });
                }),
                (b) =>
                {
                    lock (loadingLock)
                    {
                        // When the first callback has already cleared IsLoading, this check stops
                        // ResumeOperations from running a second time.
                        if (IsLoading && b == false)
                        {
                            ResumeOperations();

                            Task.Run(async () =>
                            {
                                await Task.Delay(500);
                                lock (loadingLock)
                                {
                                    IsLoading = false;
                                }
                            });
                        }
                    }
                    RefreshConnectivityLabel();
                });
        }
    }
}
