/*
 * A floating-label text field that can also stand in front of a hidden picker, date picker and
 * time picker. A title label starts at placeholder size inside the field. When the field gains
 * focus or holds text, the label is animated up and shrunk; when focus leaves an empty field that
 * has no Placeholder, it is moved back. Property-change callbacks make the same move without
 * animation when the text changes while the field is unfocused. Taps go either to the text entry
 * or, through a main-thread dispatch, to one of the hidden pickers, whose values are written back
 * as text. Boolean flags gate the focus hand-off to the hidden date and time pickers:
 * Handle_Focused clears them and Handle_Unfocused re-arms them after a delay.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Svg.Forms;

namespace LORVINOR.Forms
{
    public partial class EntryWithError : ContentView
    {
        /// <summary>
        /// Label geometry: the label sits at 20 pt inside the field when it acts as a placeholder,
        /// and at 16 pt, shifted 25 units up, when it acts as a title.
        /// </summary>
        private int _placeholderFontSize = 20, _titleFontSize = 16, _topMargin = -25;

        public EntryWithError()
        {
            _titleColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            _errorColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_ErrorMessage);
            _activeBackground = Color.FromHex("#26241234");
            _inactiveBackground = Color.FromHex("#0C241234");
            InitializeComponent();
            // LabelTitle is only assigned by InitializeComponent, so the starting placeholder size
            // has to be set after that call.
            LabelTitle.FontSize = _placeholderFontSize;
            HiddenPicker.SelectedIndexChanged += (s, ev) =>
            {
                // A null SelectedItem, as when the selected index goes back to -1, makes the
                // null-conditional yield null and clears the text field.
                this.TextField.Text = HiddenPicker.SelectedItem?.ToString();
            };
        }

        public event EventHandler Completed;

        /// <summary>
        /// Turns the bound Date or Time into display text using DateFormat or TimeFormat, so the
        /// hidden pickers feed the same Text the label logic watches.
        /// </summary>
        private static void DateTimeChangedHandler(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as EntryWithError;
            
            // Any control that is not a date picker field takes the time branch, including plain
            // text fields.
            if (control.IsDatePickerField)
            {
                var date = control.Date;
                control.Text = date.ToString(control.DateFormat);
            }
            else
            {
                DateTime referenceDate = DateTime.Today;

                // The TimeSpan is added to today's midnight so it can be formatted as a DateTime.
                // For example, 14:30 with "HH:mm" gives "14:30", while 25:00 rolls into tomorrow
                // and shows "01:00".
                DateTime date = referenceDate.Add(control.Time);
                control.Text = date.ToString(control.TimeFormat);
            }
        }

        /// <summary>
        /// Keeps the label position in line with text that is set from code or bindings, jumping
        /// without animation because nothing is on screen as a transition.
        /// </summary>
        private static async void HandleBindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = bindable as EntryWithError;
            // Skipped while TextField is not yet assigned, and while it has focus, because
            // Handle_Focused and Handle_Unfocused then own the label position.
            if (editor.TextField != null && !editor.TextField.IsFocused)
            {
                // Null and empty strings are treated alike and both send the label back to
                // placeholder position.
                if (!string.IsNullOrEmpty((string)newValue))
                {
                    await editor.TransitionToTitle(false);
                }
                else
                {
                    await editor.TransitionToPlaceholder(false);
                }
            }
        }

        public new string Text
        {
            get
            {
                return (string)this.GetValue(TextProperty);
            }
            set
            {
                this.SetValue(TextProperty, value);
            }
        }

        /* IsRightIconVisable Property ############################################## */

        public bool IsRightIconVisible
        {
            get
            {
                return (bool)GetValue(IsRightIconVisibleProperty);
            }
            set
            {
                SetValue(IsRightIconVisibleProperty, value);
            }
        }

        /* FontSize Property ############################################## */

        public double FontSize
        {
            get
            {
                return (double)GetValue(FontSizeProperty);
            }
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        /* Placeholder Property ############################################## */

        public string Placeholder
        {
            get
            {
                return (string)GetValue(PlaceholderProperty);
            }
            set
            {
                SetValue(PlaceholderProperty, value);
            }
        }


        /* TitleText Property ############################################## */

        public string TitleText
        {
            get
            {
                return (string)GetValue(TitleTextProperty);
            }
            set
            {
                SetValue(TitleTextProperty, value);
            }
        }

        /* ErrorMessage Property ############################################## */

        public string ErrorMessage
        {
            get
            {
                return (string)GetValue(ErrorMessageProperty);
            }
            set
            {
                SetValue(ErrorMessageProperty, value);
            }
        }

        public string DateFormat
        {
            get
            {
                return (string)GetValue(DateFormatProperty);
            }
            set
            {
                SetValue(DateFormatProperty, value);
            }
        }

        public string TimeFormat
        {
            get
            {
                return (string)GetValue(TimeFormatProperty);
            }
            set
            {
                SetValue(TimeFormatProperty, value);
            }
        }

        /// <summary>
        /// Null and empty messages both count as "no error" and restore the title colour on both
        /// the underline and the title label.
        /// </summary>
        public static void OnErrorMessageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EntryWithError control)
            {
                var value = newValue as string;
                control.LineError.Color = string.IsNullOrEmpty(value)
                    ? control._titleColor
                    : control._errorColor;
                control.LabelTitle.TextColor = string.IsNullOrEmpty(value)
                    ? control._titleColor
                    : control._errorColor;
            }
        }



        /* LeftIconSource ############################################## */

        public ImageSource LeftIconSource
        {
            get
            {
                return (ImageSource)GetValue(LeftIconSourceProperty);
            }
            set
            {
                SetValue(LeftIconSourceProperty, value);
            }
        }

        public static void OnLeftIconSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EntryWithError control)
            {
                // A null new value fails the pattern match, so the icon keeps whatever visibility
                // it had before.
                if (newValue is ImageSource value)
                {
                    control.LeftIconImage.IsVisible = !value.IsEmpty;
                }
            }
        }

        /* RightIconSource ############################################## */

        public ImageSource RightIconSource
        {
            get
            {
                return (ImageSource)GetValue(RightIconSourceProperty);
            }
            set
            {
                SetValue(RightIconSourceProperty, value);
            }
        }

        public int LeftIconSize
        {
            get
            {
                return (int)GetValue(LeftIconSizeProperty);
            }
            set
            {
                SetValue(LeftIconSizeProperty, value);
            }
        }

        public int RightIconWidth
        {
            get
            {
                return (int)GetValue(RightIconWidthProperty);
            }
            set
            {
                SetValue(RightIconWidthProperty, value);
            }
        }

        public static void OnRightIconSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EntryWithError control)
            {
                if (newValue is ImageSource value)
                {
                    // IsRightIconVisible is read only at the moment the source changes; toggling
                    // it later is not re-evaluated here. A null source leaves visibility
                    // unchanged.
                    control.RightIconImage.IsVisible = !value.IsEmpty && control.IsRightIconVisible;
                }
            }
        }

        /* ReturnType ################################################## */

        public ReturnType ReturnType
        {
            get
            {
                return (ReturnType)GetValue(ReturnTypeProperty);
            }
            set
            {
                SetValue(ReturnTypeProperty, value);
            }
        }

        /* IsPassword ################################################## */

        public bool IsPassword
        {
            get
            {
                return (bool)GetValue(IsPasswordProperty);
            }
            set
            {
                SetValue(IsPasswordProperty, value);
            }
        }

        /* IsPickerField Property ################################################## */

        public TimeSpan Time
        {
            get => (TimeSpan)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }
        public DateTime Date
        {
            get => (DateTime)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }
        public DateTime MaxDate
        {
            get => (DateTime)GetValue(MaxDateProperty);
            set => SetValue(MaxDateProperty, value);
        }
        public DateTime MinDate
        {
            get => (DateTime)GetValue(MinDateProperty);
            set => SetValue(MinDateProperty, value);
        }
        public bool IsDatePickerField
        {
            get => (bool)GetValue(IsDatePickerFieldProperty);
            set => SetValue(IsDatePickerFieldProperty, value);
        }
        public bool IsTimePickerField
        {
            get => (bool)GetValue(IsTimePickerFieldProperty);
            set => SetValue(IsTimePickerFieldProperty, value);
        }

        public bool IsPickerField
        {
            get
            {
                return (bool)GetValue(IsPickerFieldProperty);
            }
            set
            {
                SetValue(IsPickerFieldProperty, value);
            }
        }
        public ICommand CompleteCommand
        {
            get { return (ICommand)GetValue(CompleteCommandProperty); }
            set { SetValue(CompleteCommandProperty, value); }
        }

        /// <summary>
        /// Only a change to true acts. Setting false leaves the arrow icon in place.
        /// </summary>
        public static void OnIsPickerFieldChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EntryWithError control)
            {
                if (newValue is bool value)
                {
                    if (value)
                    {
                        // Assigning RightIconSource runs OnRightIconSourceChanged, so the arrow
                        // appears only if IsRightIconVisible is already true.
                        control.RightIconSource = SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.arrow_down.svg");
                    }
                }
            }
        }

        /* Keyboard ################################################## */

        public Keyboard Keyboard
        {
            get
            {
                return (Keyboard)GetValue(KeyboardProperty);
            }
            set
            {
                SetValue(KeyboardProperty, value);
            }
        }




        /* ItemsSource ############################################## */

        public System.Collections.Generic.IList<string> ItemsSource
        {
            get
            {
                return (System.Collections.Generic.IList<string>)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        /* MaxLenght ############################################## */

        public int MaxLenght
        {
            get
            {
                return (int)GetValue(MaxLenghtProperty);
            }
            set
            {
                SetValue(MaxLenghtProperty, value);
            }
        }

        /// <summary>
        /// A disabled control ignores focus requests entirely.
        /// </summary>
        public void Focus()
        {
            if (IsEnabled) TextField.Focus();
            
        }

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler<FocusEventArgs> Unfocused;

        public bool DoneButtonEnabled
        {
            get
            {
                return (bool)GetValue(DoneButtonEnabledProperty);
            }
            set
            {
                SetValue(DoneButtonEnabledProperty, value);
            }
        }



        public ICommand ReturnCommand
        {
            get
            {
                return (ICommand)GetValue(ReturnCommandProperty);
            }
            set
            {
                SetValue(ReturnCommandProperty, value);
            }
        }
        /// <summary>
        /// Moves the label to title position only when the field is empty, since a field with text
        /// is already there, and then may forward focus to a hidden date or time picker.
        /// </summary>
        private async void Handle_Focused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrEmpty(this.Text))
            {
                await TransitionToTitle(true);
            }
            if (IsDatePickerField)
            {
                // The flag lets the hand-off happen once per focus cycle. It is cleared before the
                // await, so a focus event raised while the picker opens does not forward focus
                // again; Handle_Unfocused sets it back.
                if (this.unIgnoreHiddenDatetask)
                {
                    this.unIgnoreHiddenDateTest = true;
                    unIgnoreHiddenDatetask = false;
                    // The 200 ms wait runs after any title animation has finished, so the picker
                    // opens only once the label has moved.
                    await System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(200));
                    SetDatePickerFocus();
                }
            }
            if (IsTimePickerField)
            {
                if (this.unIgnoreHiddenTimetask)
                {
                    this.unIgnoreHiddenTimeTest = true;
                    unIgnoreHiddenTimetask = false;
                    await System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(200));
                    SetTimePickerFocus();
                }
            }
        }
        private void SetTimePickerFocus()
        {
            // Focus is requested on the main thread and only if the hidden picker does not already
            // have it, so repeated calls do not refocus a picker that is open.
            Device.BeginInvokeOnMainThread(() =>
            {
                    if (!HiddenTimePicker.IsFocused) HiddenTimePicker.Focus();
                });
        }
        private void SetDatePickerFocus()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!HiddenDatePicker.IsFocused) HiddenDatePicker.Focus();
            });
        }
        private void SetPickerFocus()
        {
            Device.BeginInvokeOnMainThread(()=>
            {
                if (!HiddenPicker.IsFocused) HiddenPicker.Focus();
            });
        }

        /// <summary>
        /// The text is checked 100 ms after focus is lost, so a value assigned within that window
        /// keeps the label in title position.
        /// </summary>
        private async void Handle_Unfocused(object sender, FocusEventArgs e)
        {
            await System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(100));
            if (string.IsNullOrEmpty(this.Text))
            {
                await TransitionToPlaceholder(true);
            }
            if (IsDatePickerField)
            {
                // The date and time flags are re-armed only after a further 500 ms. If both field
                // kinds are set, the waits add up, and the time flag comes back after about 1.1 s
                // plus any animation time.
                await System.Threading.Tasks.Task.Delay(500);
                unIgnoreHiddenDatetask = true;
            }
            if (IsTimePickerField)
            {
                await System.Threading.Tasks.Task.Delay(500);
                unIgnoreHiddenTimetask = true;
            }
        }

        /// <summary>
        /// The animated path runs the move and the font shrink in parallel and completes when both
        /// have finished.
        /// </summary>
        private async System.Threading.Tasks.Task TransitionToTitle(bool animated)
        {
            if (animated)
            {
                var p1 = LabelTitle.TranslateTo(0, _topMargin, 100);
                var p2 = SizeTo(_titleFontSize);

                await System.Threading.Tasks.Task.WhenAll(p1, p2);
            }
            else
            {
                // This branch uses the literal -25, which matches the current _topMargin, while
                // the animated branch reads the field.
                LabelTitle.TranslationY = -25;
                LabelTitle.FontSize = _titleFontSize;
            }
        }

        private async System.Threading.Tasks.Task TransitionToPlaceholder(bool animated)
        {
            // With a Placeholder set, the label stays in title position even when the field is
            // empty, so both texts are never drawn in the same place.
            if (string.IsNullOrEmpty(Placeholder))
            {
                if (animated)
                {
                    var p1 = LabelTitle.TranslateTo(0, 0, 100);
                    var p2 = SizeTo(_placeholderFontSize);

                    await System.Threading.Tasks.Task.WhenAll(p1, p2);
                }
                else
                {
                    LabelTitle.TranslationY = 0;
                    LabelTitle.FontSize = _placeholderFontSize;
                }
            }
        }

        /// <summary>
        /// Routing order is list picker first, then date picker, then time picker, then the plain
        /// text field; the first flag that is set wins, and a disabled control does nothing.
        /// </summary>
        private void Handle_Tapped(object sender, EventArgs e)
        {
            if (IsEnabled)
            {
                if (IsPickerField)
                {
                    SetPickerFocus();
                }
                else if (IsDatePickerField)
                {
                    SetDatePickerFocus();
                }
                else if (IsTimePickerField)
                {
                    SetTimePickerFocus();
                }
                else
                {
                    this.TextField.Focus();
                }
            }
        }

        /// <summary>
        /// Wraps a named animation on LabelTitle in a task, so the font size change can be awaited
        /// together with TranslateTo.
        /// </summary>
        private System.Threading.Tasks.Task SizeTo(int fontSize)
        {
            var tcs = new System.Threading.Tasks.TaskCompletionSource<bool>();
            Action<double> callback = input => LabelTitle.FontSize = input;
            
            // Animates from the current size to the target in 5 ms steps over 100 ms, linearly.
            // From 20 to 16 that is 20 steps of about 0.2 pt each. The task result is the finished
            // callback's cancelled flag.
            LabelTitle.Animate("invis", callback, LabelTitle.FontSize, fontSize, 5, 100, Easing.Linear, (v, c) => tcs.SetResult(c));

            return tcs.Task;
        }
    }
}
