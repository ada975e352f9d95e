/*
 * Drives a two-step sign-in page: the user enters an email, the view model looks the account up,
 * and then either slides the email and password entries sideways to show the password field or
 * navigates to another page based on the lookup result. The page builds its XAML, binds a
 * GuidedLoginCredentialsViewModel to itself and styles both entries. The view model keeps the
 * entered text, the horizontal layout constraints of the two entries, the password-mask flag, an
 * error message and a busy flag, each raising PropertyChanged only when its value changes.
 * Commands reach the handlers, which set IsBusy around awaited lookups, logins and navigation.
 */
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuidedLoginCredentialsPage : ContentPageBase
    {
        /// <summary>
        /// Builds the page with its XAML and gives it a view model that holds a reference back to
        /// this page.
        /// </summary>
        public GuidedLoginCredentialsPage() : base()
        {
            // Must run first, because the XAML-generated EmailEntry and PasswordEntry fields are
            // not set until this call returns.
            InitializeComponent();

            // The view model receives the page so it can navigate from it and own the slide
            // animation.
            this.BindingContext = new GuidedLoginCredentialsViewModel(this);

            // Both entries use the same style key, so they look the same whichever one is on
            // screen.
            EmailEntry.SetStyleFromCollection("GuidedLoginEntryStyle");
            PasswordEntry.SetStyleFromCollection("GuidedLoginEntryStyle");
        }
    }

    /// <summary>
    /// Holds the credentials form state and the handlers for its buttons; every setter returns
    /// early when the value is unchanged, so bindings are not notified without a change.
    /// </summary>
    public class GuidedLoginCredentialsViewModel : ViewModelBase
    {
        #region Private Fields

        private string email = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Starting positions: the email entry sits 20 units in from the left edge, and the
        /// password entry sits one full parent width plus 20 to the right, outside the visible area
        /// until AnimateToPasswordMode moves it.
        /// </summary>
        private Constraint emailXConstraint = Constraint.Constant(20);
        private Constraint passwordXConstraint = Constraint.RelativeToParent(parent => parent.Width + 20);
        /// <summary>
        /// Starts true, so the password is masked until the visibility command flips it.
        /// </summary>
        private bool isPasswordConcealed = true;
        /// <summary>
        /// Left null at first; NextHandler and SignInHandler clear it to an empty string before a
        /// new attempt.
        /// </summary>
        private string errorText;
        private bool isBusy;

        #endregion
        #region Public Properties

        public string Email
        {
            get => email;
            set
            {
                // Ordinal comparison, so values that differ only in case or culture still count as
                // a change; a change from null to an empty string also counts.
                if (string.Equals(email, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        public string Password
        {
            get => password;
            set
            {
                if (string.Equals(password, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public Constraint EmailXConstraint
        {
            get { return emailXConstraint; }
            set
            {
                if (emailXConstraint == value)
                {
                    return;
                }
                emailXConstraint = value;
                OnPropertyChanged(nameof(EmailXConstraint));
            }
        }

        public Constraint PasswordXConstraint
        {
            get { return passwordXConstraint; }
            set
            {
                if (passwordXConstraint == value)
                {
                    return;
                }
                passwordXConstraint = value;
                OnPropertyChanged(nameof(PasswordXConstraint));
            }
        }

        public bool IsPasswordConcealed
        {
            get => isPasswordConcealed;
            set
            {
                if (isPasswordConcealed == value)
                {
                    return;
                }
                isPasswordConcealed = value;
                // Raises a notification for the visibility command property as well as the flag,
                // so bindings to either one refresh after each toggle.
                OnPropertyChanged(nameof(ChangePasswordVisibility));
                OnPropertyChanged(nameof(IsPasswordConcealed));
            }
        }

        public string ErrorText
        {
            get => errorText;
            set
            {
                if (string.Equals(errorText, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                errorText = value;
                OnPropertyChanged(nameof(ErrorText));
            }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy == value)
                {
                    return;
                }
                isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command wraps a handler in an ExtendedCommand with this view model and a string
        /// name, built through LazyCommandInitializer.
        /// </summary>
        public ICommand CreateAccountCommand => LazyCommandInitializer(() => new ExtendedCommand(
            CreateAccountHandler,
            this,
            "GuidedLoginEmailViewModel.CreateAccount",
            true, true, true)
        );

        public ICommand NextCommand => LazyCommandInitializer(() => new ExtendedCommand(
            NextHandler,
            this,
            "GuidedLoginEmailViewModel.Next",
            true, true, true)
        );

        public ICommand SignInCommand => LazyCommandInitializer(() => new ExtendedCommand(
            SignInHandler,
            this,
            "GuidedLoginPasswordViewModel.SignIn",
            true, true, true)
        );

        public ICommand ForgotPasswordCommand => LazyCommandInitializer(() => new ExtendedCommand(
            ForgotPasswordHandler,
            this,
            "GuidedLoginPasswordViewModel.ForgotPassword",
            true, true, true)
        );

        public ICommand ChangePasswordVisibility => LazyCommandInitializer(() => new ExtendedCommand(
            InversePasswordVisibility,
            this,
            "GuidedLoginPasswordViewModel." + nameof(ChangePasswordVisibility),
            true, true, true)
        );

        #endregion

        #region Construction

        public GuidedLoginCredentialsViewModel(ContentPageBase page) : base(page)
        { }

        #endregion

        #region Command Handlers

        /// <summary>
        /// Marks the page busy for as long as the create-account page is being shown, passing null
        /// values and false so that page opens without a prefilled email or message.
        /// </summary>
        async System.Threading.Tasks.Task CreateAccountHandler()
        {
            IsBusy = true;

            await PopToOrPushPageAsync(() => new GALDALINCreateAccountPage(null, null, null, false));

            IsBusy = false;
        }

        /// <summary>
        /// Checks the email, looks the account up and chooses the next step from the lookup code; a
        /// blank or whitespace-only email sets an error and returns before IsBusy is set.
        /// </summary>
        async System.Threading.Tasks.Task NextHandler()
        {
            if (!CheckConnection)
            {
                ShowConnectionErrorPopup();
            }

            // Clears any earlier message so only the result of this attempt is shown.
            ErrorText = string.Empty;

            if (string.IsNullOrWhiteSpace(Email))
            {
                ErrorText = Strings.PleaseEnterEmail;
                return;
            }

            IsBusy = true;

            var response = await GALDALINServices.AccountLookup(Email);
            // Unknown and HasPassword both stay on this page and slide to the password entry;
            // Error sets a message; the remaining codes navigate, with UnknownEmail passing the
            // typed email so it is prefilled.
            switch (response.Code)
            {
                case AccountLookupResponse.LookupDetailsCode.Unknown:
                    // Assume the account is in LORVINOR-X as we couldn't verify.
                    AnimateToPasswordMode();
                    break;
                case AccountLookupResponse.LookupDetailsCode.NeedsPassword:
                    // The account is in LORVINOR-X but is flagged as using a temporary password.
                    await PopToOrPushPageAsync(() => new SetPasswordPage(Email, response.GivenName));
                    break;
                case AccountLookupResponse.LookupDetailsCode.PasswordResetTriggered:
                    // The account is still in Auth0, it needs to be migrated to LORVINOR-X.
                    await PopToOrPushPageAsync(() => new CheckEmailPage(CheckEmailPage.EmailCheckReason.UserMigration));
                    break;
                case AccountLookupResponse.LookupDetailsCode.UnknownEmail:
                    // The account has an email address that doesn't match the HID, open the create account screen and explain
                    await PopToOrPushPageAsync(() => new GALDALINCreateAccountPage(Email, "Hmmm...", "Looks like you haven't set up your account with us yet. Let's do it now, it only takes a minute!", true));
                    break;
                case AccountLookupResponse.LookupDetailsCode.Error:
                    ErrorText = Strings.ErrorOccuredLookingEmail;
                    break;
                case AccountLookupResponse.LookupDetailsCode.HasPassword:
                    // Success, account is in LORVINOR-X.
                    AnimateToPasswordMode();
                    break;
            }

            // Reached after every case, including the navigations, which are awaited first.
            IsBusy = false;
        }

        /// <summary>
        /// Runs v from 0 to 1 over 250 ms, with a step rate of 16 and SinInOut easing, moving both
        /// entries left by one parent width. With a width of 400: at v=0 the email is at 20 and the
        /// password at 420; at v=0.5 they are at -180 and 220; at v=1 the email is at -380 (off
        /// screen) and the password at 20.
        /// </summary>
        void AnimateToPasswordMode()
        {
            var emailAnimation = new Animation(
                v =>
                {
                    // New constraint objects are built on each frame, so the setters see a change
                    // and raise PropertyChanged for the layout to move.
                    EmailXConstraint = Constraint.RelativeToParent(parent => -v * parent.Width + 20);
                    PasswordXConstraint = Constraint.RelativeToParent(parent => (1 - v) * parent.Width + 20);
                });
            // The animation is owned by the page and named, so committing again under the same
            // name is tied to the same owner and key.
            emailAnimation.Commit(Page, nameof(GuidedLoginCredentialsViewModel) + "_GoToPasswordMode_Animation", 16, 250, Easing.SinInOut);
        }

        void InversePasswordVisibility()
        {
            IsPasswordConcealed = !IsPasswordConcealed;
        }

        /// <summary>
        /// Checks the password, then logs in with the stored email; a blank password shows a
        /// message and also clears IsBusy before returning.
        /// </summary>
        async System.Threading.Tasks.Task SignInHandler()
        {
            if (!CheckConnection)
            {
                ShowConnectionErrorPopup();
            }

            if (string.IsNullOrWhiteSpace(Password))
            {
                ErrorText = Strings.PleaseEnterPassword;
                IsBusy = false;
                return;
            }

            ErrorText = string.Empty;
            IsBusy = true;

            // The callback only handles failure: an API message is shown as ErrorText, and a
            // failure with no message triggers an assertion instead of changing the text.
            await AuthenticationManager.LogInNative(Email, Password, async (success, message) =>
            {
                if (!success)
                {
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        ErrorText = message;
                    }
                    else
                    {
                        PFAssert.Fail("Auth0 login failed but no reason was provided by the API.");
                    }
                }
            });

            // Cleared once the awaited login call returns.
            IsBusy = false;
        }

        /// <summary>
        /// Opens the reset page with whatever email is currently entered, which may still be empty.
        /// </summary>
        async System.Threading.Tasks.Task ForgotPasswordHandler()
        {
            await PushPageAsync(new ForgotPasswordPage(Email));
        }

        #endregion
    }
}
