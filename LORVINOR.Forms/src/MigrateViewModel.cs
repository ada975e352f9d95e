/*
 * View model for a page that asks for an email address and starts an account migration for it. The
 * constructor sets the header and registers two email rules on CheckEmail. On submit,
 * SubmitUserHandler validates the email and shows a loading overlay while
 * GALDALINServices.MigrateUser runs. It then hides the overlay and either opens CheckEmailPage or
 * shows an alert chosen by the returned status.
 */
namespace LORVINOR.Forms
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Acr.UserDialogs;
    using LORVINOR.Core;
    using LORVINOR.Models.DTO.GALDALIN.MobileService;
    using LORVINOR.Utilities;
    using Xamarin.Forms;
    using static LORVINOR.Models.DTO.GALDALIN.MobileService.MobileServiceDTOExtensions;

    public class MigrateViewModel : ViewModelBase
    {
        public MigrateViewModel(ContentPageBase page) : base(page)
        {
            HeaderText = $"We've updated our app.";
            AddValidationRules();
        }

        private ContentPage overlayPage;

        /// <summary>
        /// The overlay page is built on first access and then reused for every later submission, so
        /// it is created at most once per view model.
        /// </summary>
        private ContentPage OverlayPage 
        {
            get 
            {
                return overlayPage ??= new ContentPage()
                {
                    BackgroundColor = Color.FromHex("#CC241234"),
                    Content = new StackLayout
                    {
                        Children = 
                        {
                            new LoadingSpinnerView 
                            {
                                // IsLoading is set at construction, so the spinner is already
                                // animating the moment the overlay is shown.
                                IsLoading = true,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Text = "    "
                            }
                        }
                    }
                };
            }
        }
        
        private string headerText = string.Empty;
        public string HeaderText
        {
            get => this.headerText;
            set => SetProperty(ref this.headerText, value);
        }

        private string email = string.Empty;
        public string Email
        {
            get => this.email;
            set => SetProperty(ref this.email, value);
        }

        /// <summary>
        /// Holds a copy of Email made at validation time; the rules added in AddValidationRules
        /// check this object, not the Email property.
        /// </summary>
        private ValidatableObject<string> checkEmail = new ValidatableObject<string>();
        public ValidatableObject<string> CheckEmail
        {
            get => this.checkEmail;
            set => SetProperty(ref this.checkEmail, value);
        }

        public ICommand SubmitUserCommand => LazyCommandInitializer(() => new ExtendedCommand(
            () => SubmitUserHandler(),
            executionDelegate: this,
            commandName: "MigrateViewModel.SubmitUser"));

        public ICommand DismissCommand => LazyCommandInitializer(() => new ExtendedCommand(
            () => DismissHandler(),
            executionDelegate: this,
            commandName: "MigrateViewModel.Dismiss"));

        async Task DismissHandler()
        {
            await PopPageAsync(true);
        }

        async Task SubmitUserHandler()
        {
            // Invalid input returns without calling the service or showing the overlay; any
            // validation failure is left on CheckEmail.
            if (ValidateInput())
            {
                NativeUIService.ShowGlobalOverlay(OverlayPage);
                
                // Starting from InternalServerError means a thrown exception leaves this value in
                // place, so the switch falls to the default branch and the generic message is
                // shown.
                var serviceResponse = UserMigrationStatus.InternalServerError;

                try
                {
                    serviceResponse = await GALDALINServices.MigrateUser(Email, true);
                }
                catch (Exception e)
                {
                    Logger.Current.Error(e, "Unable to conduct migration");
                    Analytics.Current.TrackException(e);
                }

                // The overlay is hidden after the try/catch on both the success and exception
                // paths, and always before any navigation or alert.
                NativeUIService.HideGlobalOverlay();

                // errorText stays null only for SentEmail, so the alert is skipped once
                // CheckEmailPage has been pushed.
                string errorText = null;

                switch (serviceResponse)
                {
                    case UserMigrationStatus.SentEmail:
                        await PushPageAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.UserMigration));
                        break;
                    case UserMigrationStatus.AlreadyRegistered:
                        errorText = $"Great news, you've already registered with this email address. Enjoy your new pocket-sized LORVINOR!";
                        break;
                    case UserMigrationStatus.NotFound:
                        errorText = $"Hmm... We couldn't find a login with that email address. Maybe you used a different one?";
                        break;
                    // Covers InternalServerError, which includes the caught-exception case, and
                    // any other status not listed above.
                    default:
                        errorText = $"Hmm... We're not sure what went wrong. It's us, not you! Please try again soon or reach out to our helpful support team.";
                        break;
                }

                if (errorText != null)
                {
                    await UserDialogs.Instance.AlertAsync(errorText);
                }
            }
        }

        bool ValidateInput()
        {
            // Email is copied into CheckEmail.Value first, so validation always runs against the
            // current input.
            this.CheckEmail.Value = Email;
            this.CheckEmail.Validate();

            return this.checkEmail.IsValid;
        }

        void AddValidationRules()
        {
            // The empty check is added before the format check; both rules use the same message,
            // so the user sees one wording whichever rule fails.
            this.CheckEmail.ValidationRules.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Please enter a valid email address."
            });

            this.CheckEmail.ValidationRules.Add(new IsValidEmailFormatRule<string>
            {
                ValidationMessage = "Please enter a valid email address."
            });
        }
    }
}
