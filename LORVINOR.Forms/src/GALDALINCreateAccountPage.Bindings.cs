/*
 * Connects the create-account page's five entries to its view model. Each entry takes its text and
 * validation errors from a matching view model field. The two password entries also take a masking
 * flag and a visibility-toggle command, and the confirm entry's return key is bound to the
 * account-creation command.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class GALDALINCreateAccountPage : ContentPageBase
    {
        #region Bindings

        /// <summary>
        /// Each call pairs a control's bindable property with a lambda that names the view model
        /// member supplying it.
        /// </summary>
        private void Bindings()
        {
            // First Name Entry
            FirstNameEntry.SetOneTimeBinding(ExtendedEntry.TextProperty, () => ViewModel.FirstName.Value);
            FirstNameEntry.SetOneTimeBinding(ValidatableEntry.ValidationErrorsProperty, () => ViewModel.FirstName.ValidationErrors);

            // Last Name Entry
            LastNameEntry.SetOneTimeBinding(ExtendedEntry.TextProperty, () => ViewModel.LastName.Value);
            LastNameEntry.SetOneTimeBinding(ValidatableEntry.ValidationErrorsProperty, () => ViewModel.LastName.ValidationErrors);

            // Email Address Entry
            EmailEntry.SetOneTimeBinding(ExtendedEntry.TextProperty, () => ViewModel.Email.Value);
            EmailEntry.SetOneTimeBinding(ValidatableEntry.ValidationErrorsProperty, () => ViewModel.Email.ValidationErrors);

            // Password Entry
            PasswordEntry.SetOneTimeBinding(ExtendedEntry.TextProperty, () => ViewModel.Password.Value);
            // The two password entries use separate masking flags and toggle commands: IsPassword
            // and ChangePasswordVisibility here, IsPasswordConfirm and
            // ChangePasswordConfirmationVisibility below.
            PasswordEntry.SetOneTimeBinding(ExtendedEntry.IsPasswordProperty, () => ViewModel.IsPassword);
            PasswordEntry.SetOneTimeBinding(ExtendedEntry.PasswordVisibilityCommandProperty, () => ViewModel.ChangePasswordVisibility);
            PasswordEntry.SetOneTimeBinding(ValidatableEntry.ValidationErrorsProperty, () => ViewModel.Password.ValidationErrors);

            // Confirm Password Entry
            PasswordConfirmEntry.SetOneTimeBinding(ExtendedEntry.TextProperty, () => ViewModel.ConfirmPassword.Value);
            PasswordConfirmEntry.SetOneTimeBinding(ExtendedEntry.IsPasswordProperty, () => ViewModel.IsPasswordConfirm);
            // Only the confirm entry gets a ReturnCommandProperty binding, pointing at
            // CreateAccountCommand.
            PasswordConfirmEntry.SetOneTimeBinding(ExtendedEntry.ReturnCommandProperty, () => ViewModel.CreateAccountCommand);
            PasswordConfirmEntry.SetOneTimeBinding(ExtendedEntry.PasswordVisibilityCommandProperty, () => ViewModel.ChangePasswordConfirmationVisibility);
            PasswordConfirmEntry.SetOneTimeBinding(ValidatableEntry.ValidationErrorsProperty, () => ViewModel.ConfirmPassword.ValidationErrors);
        }

        #endregion
    }
}
