/*
 * View model for an email-and-password sign-in screen, with bindable fields, a password masking
 * toggle, and commands for sign-in, forgot-password and the keyboard return key. Each property
 * setter raises change notifications only when the value actually differs. Sign-in checks the
 * inputs, then calls the authentication manager with a callback that handles failure, while IsBusy
 * brackets the work. The return key reuses the sign-in path, so both entry points behave the same
 * way.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms
{
    public class NativeLoginCredentialsViewModel : ViewModelBase
    {
        private string _errorText;
        private bool _isBusy;
        private string _email = string.Empty;
        private string _password = string.Empty;
        /// <summary>
        /// Starts masked. The toggle command flips this value.
        /// </summary>
        private bool _isPassword = true;

        public NativeLoginCredentialsViewModel(ContentPageBase page) : base(page)
        {
            // The field already starts true, so this assignment hits the equality check in the
            // setter and raises no notification.
            IsPassword = true;
        }

        public string Email
        {
            get => _email;
            set
            {
                // The comparison is ordinal. Assigning null is stored as null because it differs
                // from the initial empty string, and sign-in treats null and whitespace as
                // missing.
                if (string.Equals(_email, value))
                {
                    return;
                }

                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (string.Equals(_password, value))
                {
                    return;
                }

                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        /// <summary>
        /// This value is derived from ErrorText and has no field of its own, so the ErrorText
        /// setter must raise its change notification too.
        /// </summary>
        public bool ShowErrorText => !string.IsNullOrWhiteSpace(ErrorText);
        public string ErrorText
        {
            get => _errorText;
            set
            {
                if (string.Equals(_errorText, value))
                {
                    return;
                }
                _errorText = value;
				// This raises notifications for both the derived flag and the text, so bound views
				// showing or hiding the error see both changes. For example, setting "Bad
				// password" after "" flips ShowErrorText from false to true.
				OnPropertyChanged(nameof(ShowErrorText));
                OnPropertyChanged(nameof(ErrorText));
            }
        }
        
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value)
                {
                    return;
                }
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        public bool IsPassword
        {
            get => _isPassword;
            set
            {
                if (_isPassword == value)
                {
                    return;
                }
                _isPassword = value;
                // This also notifies the toggle command's property name alongside IsPassword.
                OnPropertyChanged(nameof(ChangePasswordVisibility));
                OnPropertyChanged(nameof(IsPassword));
            }
        }

        public ICommand SignInCommand => LazyCommandInitializer(() => new ExtendedCommand(SignInHandler,
                                                                                          this,
                                                                                          "NativeLoginCredentialsViewModel.SignIn",
                                                                                          true,
                                                                                          true,
                                                                                          true,
                                                                                          null),
                                                                "SignInCommand");

        public ICommand ForgotPasswordCommand => LazyCommandInitializer(() => new ExtendedCommand(ForgotPasswordHandler,
                                                                                                  this,
                                                                                                  "NativeLoginCredentialsViewModel.ForgotPassword",
                                                                                                  true,
                                                                                                  true,
                                                                                                  true,
                                                                                                  null),
                                                                        "ForgotPasswordCommand");

        /// <summary>
        /// Unlike the other commands, this one is not lazily cached, so each read of the property
        /// builds a new Command.
        /// </summary>
        public ICommand ReturnCommand => new Command(ReturnCommandHandler);
        

        public ICommand ChangePasswordVisibility => LazyCommandInitializer(() => new ExtendedCommand(InversePasswordVisibility,
                                                                                                     this,
                                                                                                     "NativeLoginCredentialsViewModel.ChangePasswordVisibility",
                                                                                                     true,
                                                                                                     true,
                                                                                                     true,
                                                                                                     null),
                                                                           "ChangePasswordVisibility");

        /// <summary>
        /// This is bound as the toggle action. Going through the property setter means the change
        /// notifications fire.
        /// </summary>
        private void InversePasswordVisibility()
        {
            IsPassword = !IsPassword;
        }

        private async Task SignInHandler()
        {
            // Either field null, empty or whitespace stops sign-in here with a localized message.
            // IsBusy is reset in case it was left set.
            if (string.IsNullOrWhiteSpace(Email)
                || string.IsNullOrWhiteSpace(Password))
            {
                ErrorText = Strings.EnterEmailAndPassword;
                IsBusy = false;
                return;
            }

            // Clearing the error first hides any earlier message before the new attempt.
            ErrorText = string.Empty;

            IsBusy = true;

            // When there is no connection, the popup is shown but the method does not return, so
            // the login call below still runs.
            if (!CheckConnection)
            {
                ShowConnectionErrorPopup();
            }

            await AuthenticationManager.LogInNative(Email, Password, async (success, message) =>
            {
                // On failure, a migration check runs for this email first. If confirmation is
                // pending, a page asking the user to check their email is pushed before the error
                // text is set.
                if (!success)
                {
                    var status = await GALDALINServices.MigrateUser(Email, false);   
                    if (status == Models.DTO.GALDALIN.MobileService.MobileServiceDTOExtensions.UserMigrationStatus.AuthModifiedConfirmationPending)
                    {
                        await PushPageAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.UserMigration), true);
                    }
                    
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        ErrorText = message;
                    }
                    else
                    {
                        // A failure with no message asserts, and leaves ErrorText empty.
                        LORVINOR.Utilities.PFAssert.Fail("Auth0 login failed but no reason was provided by the API.");
                    }
                }
            });

            // This runs once the awaited login call completes, whether it succeeded or failed.
            IsBusy = false;
        }

        private async Task ForgotPasswordHandler()
        {
            // This passes the current Email, which may be empty or null, on to the forgot-password
            // page.
            await PushPageAsync(new ForgotPasswordPage(Email), true);
        }

        /// <summary>
        /// This is async void because Command takes an Action. Exceptions from SignInHandler are
        /// not returned to the caller.
        /// </summary>
        private async void ReturnCommandHandler()
        {
            await SignInHandler();
        }
    }
}
