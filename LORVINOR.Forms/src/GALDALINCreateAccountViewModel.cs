/*
 * Drives a sign-up form by wrapping five fields (first name, last name, email, password,
 * confirmation) in validatable objects whose rule lists are built once in the constructor. The
 * create-account command validates every field, calls the account service, and then either moves
 * on to an email-check page or feeds server errors back into the matching rules and validates
 * again so the messages appear on the fields. Two flags flip independently for the password and
 * confirmation entries, and the sign-in command picks a login page by the configured login flow
 * mode.
 */
using Acr.UserDialogs;
using LORVINOR.Utilities;
using LORVINOR.Core;
using LORVINOR.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using System.Text.RegularExpressions;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Takes its page both for the base class and for its own field, which is later used to remove
    /// that page after a successful sign-up.
    /// </summary>
    public class GALDALINCreateAccountViewModel : ViewModelBase
    {
        private bool suppressGoToLoginButton;
        private bool isPassword;
        private bool isPasswordConfirm;
        private Page createAccountPage;
        private ValidatableObject<string> firstName = new ValidatableObject<string>();
        private ValidatableObject<string> lastName = new ValidatableObject<string>();
        private ValidatableObject<string> email = new ValidatableObject<string>();
        private ValidatableObject<string> password = new ValidatableObject<string>();
        private ValidatableObject<string> confirmPassword = new ValidatableObject<string>();

        public GALDALINCreateAccountViewModel(
            GALDALINCreateAccountPage createAccountPage,
            string email = null,
            string headerText = null,
            string subheaderText = null,
            bool suppressGoToLoginButton = false) : base(createAccountPage)
        {
            // Rules are attached before any value is assigned, so the rule lists are complete
            // whenever the email passed in is first set.
            AddValidationRules();
            Email.Value = email;
            // Both visibility flags start true and are changed only by the two toggle commands
            // below.
            IsPassword = true;
            IsPasswordConfirm = true;
            this.createAccountPage = createAccountPage;
            // A null header falls back to the default greeting, while a null subheader stays null.
            this.HeaderText = headerText ?? "Let's create your account!";
            this.SubheaderText = subheaderText;
            this.suppressGoToLoginButton = suppressGoToLoginButton;
        }

        #region public properties
        public string HeaderText { get; set; }
        public string SubheaderText { get; set; }
        public string PrivacyPolicyText => Resources.Strings.PrivacyPolicyText.ToLower();

        public bool IsPassword
        {
            get { return isPassword; }
            set { SetProperty(ref isPassword, value); }
        }

        public bool IsPasswordConfirm
        {
            get { return isPasswordConfirm; }
            set { SetProperty(ref isPasswordConfirm, value); }
        }

        public ValidatableObject<string> FirstName
        {
            get { return firstName; }
            set { SetProperty(ref firstName, value); }
        }

        public ValidatableObject<string> LastName
        {
            get { return lastName; }
            set { SetProperty(ref lastName, value); }
        }

        public ValidatableObject<string> Email
        {
            get { return email; }
            set { SetProperty(ref email, value); }
        }

        public ValidatableObject<string> Password
        {
            get { return password; }
            set { SetProperty(ref password, value); }
        }

        public ValidatableObject<string> ConfirmPassword
        {
            get { return confirmPassword; }
            set { SetProperty(ref confirmPassword, value); }
        }

        /// <summary>
        /// False when the caller suppressed the button or when the flow mode is
        /// GuidedPasscodePreemptive; GoToSignInAsync relies on this to treat that mode as
        /// unreachable.
        /// </summary>
        public bool IsGoToSignInVisible =>
            !this.suppressGoToLoginButton
            && FeatureAvailability.LoginFlowMode.Status != LoginFlowMode.GuidedPasscodePreemptive;

        public ICommand GoToSignInPageCommand => LazyCommandInitializer(() => new ExtendedCommand(GoToSignInAsync, this, "GALDALINCreateAccountViewModel.GoToSignIn"));
        public ICommand CreateAccountCommand => LazyCommandInitializer(() => new ExtendedCommand(SignUpAsync, this, "GALDALINCreateAccountViewModel.CreateAccount"));
        public ICommand ChangePasswordVisibility => LazyCommandInitializer(() => new ExtendedCommand(InversePasswordVisibility, this, "GALDALINCreateAccountViewModel.ChangePasswordVisibility"));
        public ICommand ChangePasswordConfirmationVisibility => LazyCommandInitializer(() => new ExtendedCommand(InversePasswordConfirmationVisibility, this, "GALDALINCreateAccountViewModel.ChangePasswordConfirmationVisibility"));

        private void InversePasswordVisibility()
        {
            this.IsPassword = !this.IsPassword;
        }
        private void InversePasswordConfirmationVisibility()
        {
            this.IsPasswordConfirm = !this.IsPasswordConfirm;
        }

        /// <summary>
        /// Builds new rule instances on every call, so each caller gets its own
        /// GALDALINPasswordRule; SignUpAsync changes that instance's flag and message, which must
        /// not leak to other forms. The returned order is: not empty, the server-error rule, the
        /// length rule, then the combined strength set.
        /// </summary>
        public static List<IValidationRule<string>> GetPasswordValidationRules()
        {
            IsNotNullOrEmptyRule<string> notNullRule = new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Resources.Strings.PleaseEnterPassword
            };

            GALDALINPasswordRule<string> galdalinRule = new GALDALINPasswordRule<string>
            {
                GALDALINReturnedPasswordError = false
            };

            InputLengthRule<string> inputLengthRule = new InputLengthRule<string>
            {
                ValidationMessage = Resources.Strings.CreatePasswordValidation_MinimumLength
            };

            // Four child rules feed the combined set below; the regex one matches any single
            // character from the eight-symbol class.
            List<IValidationRule<string>> childrenRules = new List<IValidationRule<string>>()
            {
                new ContainsCapitalLetterRule<string> { ValidationMessage = Resources.Strings.CreatePasswordValidation_ContainUpperCase },
                new ContainsLowerCaseLetterRule<string> { ValidationMessage = Resources.Strings.CreatePasswordValidation_ContainLowerCase },
                new ContainsNumberRule<string> { ValidationMessage = Resources.Strings.CreatePasswordValidation_ContainNumbers },

                new ContainsRegexRule<string>                                               // !@#$%^&*
                {
                    RegularExpressionEvaluator = new Regex(@"[!@#$%^&*]"),
                    ValidationMessage = Resources.Strings.CreatePasswordValidation_ContainSpecialCharacters
                },
            };

            // MinimumValidRules is 3 out of the four children, so for example "Passw0rd" (capital,
            // lowercase, digit, no listed symbol) meets three of them. The message ends with a
            // newline.
            CombinedRuleset<string> strongPasswordRuleSet = new CombinedRuleset<string>
            {
                ValidationRules = childrenRules,
                MinimumValidRules = 3,
                ValidationMessage = Resources.Strings.CreatePasswordValidation_3Rules + System.Environment.NewLine
            };

            List<IValidationRule<string>> parentRules = new List<IValidationRule<string>>
            {
                notNullRule,
                galdalinRule,
                inputLengthRule,
                strongPasswordRuleSet
            };

            return parentRules;
        }

        /// <summary>
        /// Keeps a reference to the password field object rather than a copy of its text, so each
        /// confirmation check compares against whatever the password holds at that moment.
        /// </summary>
        public static List<IValidationRule<string>> GetPasswordConfirmationValidationRules(ValidatableObject<string> passwordFieldToMatch)
        {
            return new List<IValidationRule<string>>
            {
                new MatchesValueRule<string>
                {
                    FieldToMatch = passwordFieldToMatch,
                    ValidationMessage = Resources.Strings.CreatePasswordValidation_PasswordsMustMatch,
                }
            };
        }
        #endregion

        /// <summary>
        /// Setup validation for create account form inputs
        /// </summary>
        private void AddValidationRules()
        {
            this.FirstName.ValidationRules.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Please enter your first name." });
            this.LastName.ValidationRules.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Please enter your last name." });

            this.Email.ValidationRules.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Please enter a valid email address." });
            this.Email.ValidationRules.Add(new IsValidEmailFormatRule<string> { ValidationMessage = "Please enter a valid email address." });
            // The conflict flag starts false and is set only when the server reports
            // EMAIL_ALREADY_EXISTS; the empty and format rules use the same message.
            this.Email.ValidationRules.Add(new UniqueEmailRule<string> { GALDALINReturnedConflict = false, ValidationMessage = "Email already associated with an account." });

            this.Password.ValidationRules.AddRange(GetPasswordValidationRules());
            // Passes this view model's own Password object, tying the confirmation to the live
            // password field.
            this.ConfirmPassword.ValidationRules.AddRange(GALDALINCreateAccountViewModel.GetPasswordConfirmationValidationRules(this.Password));
        }

        private async Task GoToSignInAsync()
        {
            // Modes not listed here fall through with no navigation.
            switch (FeatureAvailability.LoginFlowMode.Status)
            {
                case LoginFlowMode.GuidedPasscode:
                    await PopToOrPushPageAsync<GuidedLoginCredentialsPage>(() => new GuidedLoginCredentialsPage());
                    break;
                case LoginFlowMode.Native:
                    await PopToOrPushPageAsync<NativeLoginCredentialsPage>(() => new NativeLoginCredentialsPage());
                    break;
                case LoginFlowMode.GuidedPasscodePreemptive:
                    // Only logs, since IsGoToSignInVisible hides the button in this mode.
                    Logger.Current.Warn($"{nameof(GoToSignInAsync)}(...) called but the button should have been invisible.");
                    break;
            }
        }

        private async Task SignUpAsync()
        {
            // Nothing is sent to the server unless every field passes its local rules.
            if (this.ValidateInput())
            {
                LoadingOverlay.Show("Creating your account!");

                CreateAccountResponse createAccountResp = await GALDALINServices.CreateAccount(this.FirstName.Value, this.LastName.Value, this.Email.Value, this.Password.Value);

                // Hidden before the result is examined, so the alerts and re-validation below show
                // up without the overlay.
                LoadingOverlay.Hide();

                switch (createAccountResp.Result)
                {
                    case CreateAccountResult.SUCCESS:
                        // Pushes the check-email page first and only then removes the form's page,
                        // so this page is no longer in the stack once sign-up has succeeded.
                        await PushPageAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.VerifyEmail), true);
                        this.RemovePage(this.createAccountPage);
                        break;
                    case CreateAccountResult.EMAIL_ALREADY_EXISTS:
                        {
                            // Looks up the UniqueEmailRule added in AddValidationRules by type; if
                            // it is absent, the conflict is dropped silently.
                            if (Email.ValidationRules.Find(v => v is UniqueEmailRule<string>) is UniqueEmailRule<string> uniqueEmailRule)
                            {
                                uniqueEmailRule.GALDALINReturnedConflict = true;
                                // Validating again right after setting the flag shows the conflict
                                // message on the email field.
                                this.Email.Validate();
                            }
                        }
                        break;
                    case CreateAccountResult.COMMON_PASSWORD:
                        {
                            // The same GALDALINPasswordRule serves both server password errors, so its
                            // message is overwritten each time before re-validating.
                            if (Password.ValidationRules.Find(v => v is GALDALINPasswordRule<string>) is GALDALINPasswordRule<string> galdalinPasswordRule)
                            {
                                galdalinPasswordRule.GALDALINReturnedPasswordError = true;
                                galdalinPasswordRule.ValidationMessage = "Password is too common";
                                Password.Validate();
                            }
                        }
                        break;
                    case CreateAccountResult.PASSWORD_CONTAINS_USER_INFORMATION:
                        {
                            // Same lookup as the common-password case, with only the message
                            // changed.
                            if (Password.ValidationRules.Find(v => v is GALDALINPasswordRule<string>) is GALDALINPasswordRule<string> galdalinPasswordRule)
                            {
                                galdalinPasswordRule.GALDALINReturnedPasswordError = true;
                                galdalinPasswordRule.ValidationMessage = "Password contains user information";
                                Password.Validate();
                            }
                        }
                        break;
                    case CreateAccountResult.INTERNAL_SERVER_ERROR:
                        await UserDialogs.Instance.AlertAsync(
                            message: "We encountered an issue on our side. We will get you up and running as soon as possible.",
                            title: "Oops...",
                            okText: "Okay");
                        break;
                    case CreateAccountResult.BAD_REQUEST:
                        await UserDialogs.Instance.AlertAsync(
                            message: string.IsNullOrWhiteSpace(createAccountResp.Message) ? "There was an error creating your account." : createAccountResp.Message,
                            title: "Account Creation Error",
                            okText: "Okay");
                        break;
                    default:
                        //unknown result
                        break;
                }
            }
        }

        private bool ValidateInput()
        {
            // Every field is validated before the combined check, so each one shows its own
            // messages; putting the Validate calls inside the && chain would stop at the first
            // failure and leave later fields unchecked.
            this.FirstName.Validate();
            this.LastName.Validate();
            this.Email.Validate();
            this.Password.Validate();
            this.ConfirmPassword.Validate();

            return this.FirstName.IsValid &&
                   this.LastName.IsValid &&
                   this.Email.IsValid &&
                   this.Password.IsValid &&
                   this.ConfirmPassword.IsValid;
        }

        #region Commands
        /// <summary>
        /// The getter builds a new Command on each access, and the lambda ignores its string
        /// argument, reading the privacy URL from configuration instead.
        /// </summary>
        public ICommand OpenPrivacyPolicyCommand => new Command<string>(async (url) => 
        {
            var privacyPolicyUrl = AppConfiguration.Current.Get(x => x.Settings.PrivacyUrlBase);
            DeviceService.OpenWithDefaultBrowser(privacyPolicyUrl);
            return;
        });
        #endregion
    }
}
