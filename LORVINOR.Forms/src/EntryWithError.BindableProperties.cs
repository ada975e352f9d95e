/*
 * Declares the bindable properties of the EntryWithError control, which XAML and bindings set, and
 * routes several of them to change handlers. Text and Placeholder share one handler, and the three
 * picker flags share another. Date, Time, DateFormat and TimeFormat all go to
 * DateTimeChangedHandler, so a change to any property in a group runs the same code. Every default
 * is evaluated once, when the static fields are initialized. The one method copies HiddenPicker's
 * selection into TextField.
 */
using System;
using System.Runtime.CompilerServices;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LORVINOR.Forms
{
    public partial class EntryWithError : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Text uses two-way binding by default, so changes made on the control flow back to the
        /// bound source, and a change from either side runs HandleBindingPropertyChangedDelegate.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            "Text", typeof(string), typeof(EntryWithError), string.Empty, BindingMode.TwoWay, null,
            HandleBindingPropertyChangedDelegate);

        /// <summary>
        /// Placeholder shares Text's change handler, so that handler runs for either property.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
            "Placeholder", typeof(string), typeof(EntryWithError), string.Empty, BindingMode.TwoWay, null,
            HandleBindingPropertyChangedDelegate);

        /// <summary>
        /// TitleText has no change callback and only stores the value for whatever binds to it.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(
           "TitleText", typeof(string), typeof(EntryWithError), string.Empty, BindingMode.TwoWay, null);

        /// <summary>
        /// Each new ErrorMessage value is passed to OnErrorMessageChanged.
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(
            "ErrorMessage", typeof(string), typeof(EntryWithError), string.Empty, BindingMode.TwoWay, null,
            OnErrorMessageChanged);

        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(
           "ReturnType", typeof(ReturnType), typeof(EntryWithError), ReturnType.Default,
           BindingMode.OneWay);

        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(
            "IsPassword", typeof(bool), typeof(EntryWithError), false,
           BindingMode.OneWay);

        /// <summary>
        /// IsPickerField, IsDatePickerField and IsTimePickerField all report their changes to
        /// OnIsPickerFieldChanged.
        /// </summary>
        public static readonly BindableProperty IsPickerFieldProperty = BindableProperty.Create(
            "IsPickerField", typeof(bool), typeof(EntryWithError), false,
           BindingMode.OneWay, propertyChanged: OnIsPickerFieldChanged);

        /// <summary>
        /// The coerce step turns a null Keyboard into Keyboard.Default, so reading Keyboard never
        /// yields null even when a binding supplies null.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(
            "Keyboard", typeof(Keyboard), typeof(EntryWithError), Keyboard.Default,
            BindingMode.OneWay, coerceValue: (o, v) => (Keyboard)v ?? Keyboard.Default);

        /// <summary>
        /// Each icon source has its own change handler, but the icon width and size below have
        /// none, so changing them runs no code here.
        /// </summary>
        public static readonly BindableProperty LeftIconSourceProperty = BindableProperty.Create(
            "LeftIconSource", typeof(ImageSource), typeof(EntryWithError), null,
            propertyChanged: OnLeftIconSourceChanged);

        public static readonly BindableProperty RightIconSourceProperty = BindableProperty.Create(
            "RightIconSource", typeof(ImageSource), typeof(EntryWithError), null,
            propertyChanged: OnRightIconSourceChanged);

        public static readonly BindableProperty RightIconWidthProperty = BindableProperty.Create(
           "RightIconWidth", typeof(int), typeof(EntryWithError), 20);

        public static readonly BindableProperty LeftIconSizeProperty = BindableProperty.Create(
           "LeftIconSize", typeof(int), typeof(EntryWithError), 15);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
           "ItemsSource", typeof(System.Collections.Generic.IList<string>), typeof(EntryWithError), default(System.Collections.Generic.IList<string>));

        public static readonly BindableProperty MaxLenghtProperty = BindableProperty.Create(
          "MaxLenght", typeof(int), typeof(EntryWithError), 500);

        public static readonly BindableProperty CompleteCommandProperty = BindableProperty.Create(
            "CompleteCommand", typeof(System.Windows.Input.ICommand), typeof(EntryWithError), default(System.Windows.Input.ICommand));

        public static readonly BindableProperty IsRightIconVisibleProperty = BindableProperty.Create(
            "IsRightIconVisible", typeof(bool), typeof(EntryWithError), false);

        /// <summary>
        /// The default is written as 22.0 because the property type is double, and
        /// BindableProperty.Create rejects a default whose type does not match.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
            "FontSize", typeof(double), typeof(EntryWithError), 22.0);

        public static readonly BindableProperty IsDatePickerFieldProperty = BindableProperty.Create(
            "IsDatePickerField", typeof(bool), typeof(EntryWithError), false,
           BindingMode.OneWay, propertyChanged: OnIsPickerFieldChanged);

        public static readonly BindableProperty IsTimePickerFieldProperty = BindableProperty.Create(
            "IsTimePickerField", typeof(bool), typeof(EntryWithError), false,
           BindingMode.OneWay, propertyChanged: OnIsPickerFieldChanged);

        /// <summary>
        /// MaxDate and MinDate default to the limits of the current culture's calendar as read
        /// during static initialization, so a later culture change does not move these defaults.
        /// </summary>
        public static readonly BindableProperty MaxDateProperty = BindableProperty.Create(
            "MaxDate", typeof(DateTime), typeof(EntryWithError), System.Globalization.DateTimeFormatInfo.CurrentInfo.Calendar.MaxSupportedDateTime);

        public static readonly BindableProperty MinDateProperty = BindableProperty.Create(
            "MinDate", typeof(DateTime), typeof(EntryWithError), System.Globalization.DateTimeFormatInfo.CurrentInfo.Calendar.MinSupportedDateTime);

        /// <summary>
        /// Date starts at the calendar minimum, not at today's date.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create(
            "Date", typeof(DateTime), typeof(EntryWithError), System.Globalization.DateTimeFormatInfo.CurrentInfo.Calendar.MinSupportedDateTime,
            propertyChanged: DateTimeChangedHandler);

        public static readonly BindableProperty TimeProperty = BindableProperty.Create(
            "Time", typeof(TimeSpan), typeof(EntryWithError), new TimeSpan(),
            propertyChanged: DateTimeChangedHandler);

        /// <summary>
        /// The format default is looked up through ResourceHelper once for the type, not each time
        /// a control is created.
        /// </summary>
        public static readonly BindableProperty DateFormatProperty = BindableProperty.Create(
            "DateFormat", typeof(string), typeof(EntryWithError), ResourceHelper.Get<string>(ResourceKeys.Global_Constants_DateFormat),
            propertyChanged: DateTimeChangedHandler);

        /// <summary>
        /// Created as an attached property, so DoneButtonEnabled can be set on other bindable
        /// objects as well as on this control.
        /// </summary>
        public static readonly BindableProperty DoneButtonEnabledProperty = BindableProperty.CreateAttached(
            "DoneButtonEnabled", typeof(bool), typeof(EntryWithError), false);

        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(
            "ReturnCommand", typeof(System.Windows.Input.ICommand), typeof(EntryWithError), default(System.Windows.Input.ICommand));

        public static readonly BindableProperty TimeFormatProperty = BindableProperty.Create(
            "TimeFormat", typeof(string), typeof(EntryWithError), ResourceHelper.Get<string>(ResourceKeys.Global_Constants_TimeFormat),
            propertyChanged: DateTimeChangedHandler);

        #endregion

        /// <summary>
        /// When nothing is selected, the null-conditional yields null, so TextField.Text becomes
        /// null instead of the call throwing.
        /// </summary>
        private void OnHiddenPickerSelectedIndexChanged(object s, EventArgs ev)
        {
            TextField.Text = HiddenPicker.SelectedItem?.ToString();
        }
    }
}
