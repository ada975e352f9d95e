/*
 * Builds the billing-edit page's controls in code and handles its back button. Each builder takes
 * property paths and binds its controls to them on the page's BindingContext. Entry and picker
 * fields run a view-model validation command through ExecuteCommand when the user leaves or
 * changes them. Each field's error label is bound to its own path, so messages set by validation
 * appear under the field.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms.BillingInfo
{
    public partial class EditBillingInfoPage : ContentPageBase
    {

        #region -- Ctor --

        #endregion

        #region -- Overrides --

        protected override bool OnBackButtonPressed()
        {
            // The BackOnPage message is sent with this page as sender and true as payload before
            // the default back handling runs. Subscribers therefore get it whatever the base call
            // then does.
            MessagingCenter.Send(this, EventConst.BackOnPage, true);

            return base.OnBackButtonPressed();
        }

        #endregion

        #region -- Layout --


        /// <summary>
        /// The icon and text are appended to the caller's optionLayout, so any children it already
        /// has stay in front of them. colorPath drives both the label's text color and the frame's
        /// border, so one view-model property styles the whole option. The tap recognizer is on the
        /// frame, so a tap anywhere in the option runs the bound command.
        /// </summary>
        private Frame CreatePaymentOption(StackLayout optionLayout, string colorPath, string visiblePath, string commandPath, string iconPath, string textPath)
        {
            var icon = new Image();
            icon.SetBinding(Image.SourceProperty, iconPath);

            var text = new Label();
            text.SetBinding(Label.TextProperty, textPath);
            text.SetBinding(Label.TextColorProperty, colorPath);

            optionLayout.Children.Add(icon);
            optionLayout.Children.Add(text);

            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);

            var frame = new Frame { Content = optionLayout };
            frame.SetBinding(Frame.BorderColorProperty, colorPath);
            frame.SetBinding(IsVisibleProperty, visiblePath);
            frame.GestureRecognizers.Add(tapGesture);

            return frame;
        }

        /// <summary>
        /// Validation runs when the entry loses focus, not on each keystroke. With a non-null
        /// iconPath, the icon sits to the right of the entry in the horizontal row. With null, the
        /// row holds only the entry.
        /// </summary>
        private View CreateEntryField(string captionPath, string valuePath, string errorPath, Func<EditBillingInfoViewModel, ICommand> validateCommand, string iconPath = null)
        {
            var caption = new Label();
            caption.SetBinding(Label.TextProperty, captionPath);

            var entry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand };
            entry.SetBinding(Entry.TextProperty, valuePath, BindingMode.TwoWay);
            entry.Unfocused += (sender, e) => ExecuteCommand(validateCommand);

            var inputLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { entry }
            };

            if (iconPath != null)
            {
                var icon = new Image();
                icon.SetBinding(Image.SourceProperty, iconPath);
                inputLayout.Children.Add(icon);
            }

            var error = new Label();
            error.SetBinding(Label.TextProperty, errorPath, BindingMode.TwoWay);

            return new StackLayout
            {
                Children = { caption, inputLayout, error }
            };
        }

        private View CreatePickerField(string captionPath, string valuePath, string errorPath, string itemsSourcePath, Func<EditBillingInfoViewModel, ICommand> validateCommand)
        {
            var caption = new Label();
            caption.SetBinding(Label.TextProperty, captionPath);

            var picker = new Picker();
            picker.SetBinding(Picker.ItemsSourceProperty, itemsSourcePath);
            picker.SetBinding(Picker.SelectedItemProperty, valuePath, BindingMode.TwoWay);
            // Validation runs on every selection change, not on focus loss as in the entry field.
            picker.SelectedIndexChanged += (sender, e) => ExecuteCommand(validateCommand);

            var error = new Label();
            error.SetBinding(Label.TextProperty, errorPath, BindingMode.TwoWay);

            return new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { caption, picker, error }
            };
        }

        /// <summary>
        /// The selector is called only when the event fires, so it reads the BindingContext current
        /// at that moment. Nothing happens if the context is not an EditBillingInfoViewModel, the
        /// selector returns null, or CanExecute is false. The command always gets a null parameter.
        /// </summary>
        private void ExecuteCommand(Func<EditBillingInfoViewModel, ICommand> selector)
        {
            if (BindingContext is EditBillingInfoViewModel viewModel)
            {
                var command = selector(viewModel);

                if (command != null && command.CanExecute(null))
                {
                    command.Execute(null);
                }
            }
        }

        private class InverseBooleanConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Only boolean true maps to false. Anything else, including false, null or a
                // non-bool value, maps to true. ConvertBack applies the same rule.
                return !(value is bool flag && flag);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return !(value is bool flag && flag);
            }
        }

        #endregion
    }
}
