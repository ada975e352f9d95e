/*
 * Drives a set-password screen. It greets the user, holds the email and two validated password
 * fields, and sends the new password when SetPasswordCommand runs. The handler checks both fields
 * locally first, then calls the set-password service. Success opens a check-email page and removes
 * this one. Weak-password results become an inline message on the password field's rule, and the
 * other listed failures show a generic alert. IsBusy is set for the duration of the handler.
 */
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static LORVINOR.Core.Dependencies;

namespace LORVINOR.Forms
{
    public class SetPasswordViewModel : ViewModelBase
    {
        #region Private Variables

        private string headerText;
        private string email;
        private ValidatableObject<string> password = new ValidatableObject<string>();
        private ValidatableObject<string> passwordConfirmation = new ValidatableObject<string>();
        private bool revealPassword;
        private bool isBusy;

        #endregion

        /// <summary>
        /// A null, empty or whitespace givenName gives the plain welcome text; any other name is
        /// inserted into the formatted greeting.
        /// </summary>
        public SetPasswordViewModel(ContentPageBase page, string email, string givenName) : base(page)
        {
            HeaderText = string.IsNullOrWhiteSpace(givenName) ? Strings.WelcomeBack : string.Format(Strings.WelcomeBack_Name_WithStringFormat, givenName);
            Email = email;

            //add validation rules
            Password.ValidationRules.AddRange(GALDALINCreateAccountViewModel.GetPasswordValidationRules());
            // The confirmation rules receive the Password object itself, so they can read its
            // current value when the confirmation is validated later.
            PasswordConfirmation.ValidationRules.AddRange(GALDALINCreateAccountViewModel.GetPasswordConfirmationValidationRules(Password));
        }

        #region Public Properties       

        public string HeaderText
        {
            get => headerText;

            set
            {
                // The equality guard means that assigning the same text raises no PropertyChanged;
                // the same pattern is used in each setter below.
                if (string.Equals(headerText, value))
                {
                    return;
                }

                headerText = value;
                OnPropertyChanged();
            }
        }

        public string Email
        {
            get => email;

            set
            {
                if (string.Equals(email, value))
                {
                    return;
                }

                email = value;
                OnPropertyChanged();
            }
        }

        public ValidatableObject<string> Password
        {
            get => password;

            set
            {
                // Equals(object, object) is used here, so replacing a field with the same instance
                // raises no notification.
                if (Equals(password, value))
                {
                    return;
                }

                password = value;
                OnPropertyChanged();
            }
        }

        public ValidatableObject<string> PasswordConfirmation
        {
            get => passwordConfirmation;

            set
            {
                if (Equals(passwordConfirmation, value))
                {
                    return;
                }

                passwordConfirmation = value;
                OnPropertyChanged();
            }
        }

        public bool RevealPassword
        {
            get => revealPassword;

            set
            {
                if (revealPassword == value)
                {
                    return;
                }

                revealPassword = value;
                OnPropertyChanged();
            }
        }

        public bool IsBusy
        {
            get => isBusy;

            set
            {
                if (isBusy == value)
                {
                    return;
                }

                isBusy = value;
                OnPropertyChanged();
            }
        }

        public ICommand SetPasswordCommand => LazyCommandInitializer(() => new ExtendedCommand(SetPasswordHandler, this, $"{nameof(SetPasswordViewModel)}.SetPassword", true, true, true));

        #endregion

        #region Private Helpers

        /// <summary>
        /// Both fields are validated before the results are combined, so each shows its own
        /// messages even when the first one already fails.
        /// </summary>
        private bool ValidateInput()
        {
            Password.Validate();
            PasswordConfirmation.Validate();

            return Password.IsValid && PasswordConfirmation.IsValid;
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// IsBusy is set at the start and cleared at the end; when validation fails, no request is
        /// sent and only the flag is reset.
        /// </summary>
        private async Task SetPasswordHandler()
        {
            IsBusy = true;

            if (ValidateInput())
            {
                var passwordResetResponse = await GALDALINServices.SetPassword(Email, Password.Value);
                switch (passwordResetResponse.Result)
                {
                    // On success the check-email page is pushed before this page is removed, so
                    // the navigation stack is never left empty in between.
                    case CreateAccountResult.Success:
                        await PushPageAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.VerifyEmail));
                        RemovePage(Page);
                        break;
                    case CreateAccountResult.WeakPassword_Dictionary:
                        // Server-side strength failures are shown through the existing
                        // GALDALINPasswordRule, so the message appears inline under the field. If no
                        // such rule is attached, the response is dropped without feedback.
                        var passwordInputField = (GALDALINPasswordRule<string>)Password.ValidationRules.Find(v => v is GALDALINPasswordRule<string>);

                        if (passwordInputField is null)
                        {
                            break;
                        }

                        passwordInputField.GALDALINReturnedPasswordError = true;
                        passwordInputField.ValidationMessage = "Password is too common";
                        // Re-validating after the flag and message are set makes the rule report
                        // the server's message on the field right away.
                        Password.Validate();

                        break;
                    case CreateAccountResult.WeakPassword_UserAttribute:
                        // The same steps as the dictionary case, with a different message for
                        // passwords that contain user information.
                        var passwordInputField1 = (GALDALINPasswordRule<string>)Password.ValidationRules.Find(v => v is GALDALINPasswordRule<string>);

                        if (passwordInputField1 is null)
                        {
                            break;
                        }

                        passwordInputField1.GALDALINReturnedPasswordError = true;
                        passwordInputField1.ValidationMessage = "Password contains user information";
                        Password.Validate();

                        break;
                    // These three results share one generic alert; any result not listed here ends
                    // without feedback.
                    case CreateAccountResult.AlreadyRegistered:
                    case CreateAccountResult.InvalidParameter:
                    case CreateAccountResult.ServerError:
                        await UserDialogs.Instance.AlertAsync(Strings.SetPassword_ErrorTitle, Strings.General_OopsText, Strings.General_OkayText);
                        break;
                }
            }

            IsBusy = false;
        }

        #endregion
    }
}
