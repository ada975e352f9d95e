/*
 * Builds the bank billing edit form in code and binds each input, label, button and spinner to an
 * EditBillingInfoViewModel by property path. The constructor makes that view model the
 * BindingContext, so the paths set in BuildLayout resolve against it. CreateEntryField makes each
 * text field as a caption, an entry and an error label. The account type picker and the save
 * button are wired on their own. The form sits in a ScrollView with a loading indicator laid over
 * it in the same Grid cell.
 */
using LORVINOR.Core.Interfaces;
using LORVINOR.DTO;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.BillingInfo
{
    public partial class EditBillingInfoPage : ContentPageBase
    {
        /// <summary>
        /// Yields null whenever BindingContext is not an EditBillingInfoViewModel, which is why the
        /// picker handler reads it with a null-conditional.
        /// </summary>
        EditBillingInfoViewModel ViewModel => BindingContext as EditBillingInfoViewModel;

        /// <summary>
        /// saveDataHandle is told whether the billing page must fetch its data again.
        /// </summary>
        public EditBillingInfoPage(System.Action<bool> saveDataHandle) : this()
        {
            // Runs after the chained parameterless constructor and hands this page and the
            // callback to the new view model. Bindings are path based, so they attach to this
            // BindingContext whenever it is set.
            BindingContext = new EditBillingInfoViewModel(this, saveDataHandle);
        }

        #region Layout
        private void BuildLayout()
        {
            var accountTypeLabel = new Label();
            accountTypeLabel.SetBinding(Label.TextProperty, nameof(EditBillingInfoViewModel.AccountTypeText));

            var accountTypePicker = new Picker();
            accountTypePicker.SetBinding(Picker.ItemsSourceProperty, nameof(EditBillingInfoViewModel.AccountTypeSource));
            accountTypePicker.SetBinding(Picker.SelectedItemProperty, nameof(EditBillingInfoViewModel.AccountType), BindingMode.TwoWay);
            // Account type validation runs on every selection change, including one pushed in by
            // the two-way SelectedItem binding. It is skipped when there is no view model, no
            // command, or CanExecute(null) returns false.
            accountTypePicker.SelectedIndexChanged += (sender, e) =>
            {
                var command = ViewModel?.ValidateAccountTypeCommand;
                if (command != null && command.CanExecute(null))
                {
                    command.Execute(null);
                }
            };

            var accountTypeErrorLabel = new Label { TextColor = Color.Red };
            accountTypeErrorLabel.SetBinding(Label.TextProperty, nameof(EditBillingInfoViewModel.AccountTypeError), BindingMode.TwoWay);

            var saveButton = new Button();
            saveButton.SetBinding(Button.CommandProperty, nameof(EditBillingInfoViewModel.SaveBillingCommand));
            saveButton.SetBinding(Button.TextProperty, nameof(EditBillingInfoViewModel.SaveText));

            // Centered in the shared Grid cell, so it shows over the middle of the form rather
            // than taking a row of its own.
            var loadingIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(EditBillingInfoViewModel.IsLoading), BindingMode.TwoWay);

            // Name fields get the text keyboard, while routing, account and verify-account numbers
            // get the numeric one.
            var form = new StackLayout
            {
                Padding = new Thickness(16),
                Children =
                {
                    accountTypeLabel,
                    accountTypePicker,
                    accountTypeErrorLabel,
                    CreateEntryField(
                        nameof(EditBillingInfoViewModel.FirstNameText),
                        nameof(EditBillingInfoViewModel.FirstNameBank),
                        nameof(EditBillingInfoViewModel.FirstNameBankError),
                        nameof(EditBillingInfoViewModel.ValidateFirstNameBankCommand),
                        Keyboard.Text),
                    CreateEntryField(
                        nameof(EditBillingInfoViewModel.LastNameText),
                        nameof(EditBillingInfoViewModel.LastNameBank),
                        nameof(EditBillingInfoViewModel.LastNameBankError),
                        nameof(EditBillingInfoViewModel.ValidateLastNameBankCommand),
                        Keyboard.Text),
                    CreateEntryField(
                        nameof(EditBillingInfoViewModel.RoutingNumberText),
                        nameof(EditBillingInfoViewModel.RoutingNumber),
                        nameof(EditBillingInfoViewModel.RoutingNumberError),
                        nameof(EditBillingInfoViewModel.ValidateRoutingNumberCommand),
                        Keyboard.Numeric),
                    CreateEntryField(
                        nameof(EditBillingInfoViewModel.AccountNumberText),
                        nameof(EditBillingInfoViewModel.AccountNumber),
                        nameof(EditBillingInfoViewModel.AccountNumberError),
                        nameof(EditBillingInfoViewModel.ValidateAccountNumberCommand),
                        Keyboard.Numeric),
                    CreateEntryField(
                        nameof(EditBillingInfoViewModel.VerifyAccountNumberText),
                        nameof(EditBillingInfoViewModel.VerifyAccountNumber),
                        nameof(EditBillingInfoViewModel.VerifyAccountNumberError),
                        nameof(EditBillingInfoViewModel.ValidateVerifyAccountNumberCommand),
                        Keyboard.Numeric),
                    saveButton
                }
            };

            // Neither child sets a row or column, so both fill cell 0,0. Being added last, the
            // indicator is drawn on top of the scrolling form.
            Content = new Grid
            {
                Children =
                {
                    new ScrollView { Content = form },
                    loadingIndicator
                }
            };
        }

        /// <summary>
        /// Takes binding paths rather than values, so one helper serves every text field. For
        /// example, RoutingNumberText, RoutingNumber, RoutingNumberError and
        /// ValidateRoutingNumberCommand with Keyboard.Numeric give a caption, a two-way numeric
        /// entry and a red error label for the routing number.
        /// </summary>
        private static View CreateEntryField(string captionPath, string valuePath, string errorPath, string validateCommandPath, Keyboard keyboard)
        {
            var captionLabel = new Label();
            captionLabel.SetBinding(Label.TextProperty, captionPath);

            var entry = new Entry { Keyboard = keyboard };
            entry.SetBinding(Entry.TextProperty, valuePath, BindingMode.TwoWay);
            // Pressing the keyboard's return key runs that field's validation command, which fills
            // the bound error text.
            entry.SetBinding(Entry.ReturnCommandProperty, validateCommandPath);

            var errorLabel = new Label { TextColor = Color.Red };
            errorLabel.SetBinding(Label.TextProperty, errorPath, BindingMode.TwoWay);

            return new StackLayout
            {
                Children =
                {
                    captionLabel,
                    entry,
                    errorLabel
                }
            };
        }
        #endregion
    }
}
