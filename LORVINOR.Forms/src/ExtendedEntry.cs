using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// An entry that carries platform styling flags. This class only stores them, so they take
    /// effect only where something reads the properties.
    /// </summary>
    public class ExtendedEntry : Entry
    {
        /// <summary>
        /// CreateAttached lets these be set on other bindable objects through the static field.
        /// HasTextPaddingAndroid is the only plain property and the only one that defaults to true.
        /// </summary>
        public static readonly BindableProperty DoneButtonEnabledProperty = BindableProperty.CreateAttached("DoneButtonEnabled", typeof(bool), typeof(ExtendedEntry), false);
        public static readonly BindableProperty HasTextPaddingAndroidProperty = BindableProperty.Create("HasTextPaddingAndroid", typeof(bool), typeof(ExtendedEntry), true);
        public static readonly BindableProperty HideBorderProperty = BindableProperty.CreateAttached("HideBorder", typeof(bool), typeof(ExtendedEntry), false);
        public static readonly BindableProperty HideEntryLineAndroidProperty = BindableProperty.CreateAttached("HideEntryLineAndroid", typeof(bool), typeof(ExtendedEntry), false);
        public static readonly BindableProperty ShowCustomAndroidCursorProperty = BindableProperty.CreateAttached("ShowCustomAndroidCursor", typeof(bool), typeof(ExtendedEntry), false);
        public static readonly BindableProperty PasswordVisibilityCommandProperty = BindableProperty.Create("PasswordVisibilityCommand", typeof(System.Windows.Input.ICommand), typeof(ExtendedEntry));

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:Xamarin.Forms.Entry"/> has text padding android.
        /// </summary>
        /// <value><c>true</c> if has text padding android; otherwise, <c>false</c>.</value>
        public bool HasTextPaddingAndroid {
            get { return (bool)GetValue(HasTextPaddingAndroidProperty); }
            set { SetValue(HasTextPaddingAndroidProperty, value); }
        }

        /// <value><c>true</c> if done button enabled; otherwise, <c>false</c>.</value>
        public bool DoneButtonEnabled {
            get { return (bool)GetValue(DoneButtonEnabledProperty); }
            set {
                SetValue(DoneButtonEnabledProperty, value);
                // SetValue raises a change only when the value differs. This call raises it again
                // every time the setter runs, but not when the value arrives through a binding.
                OnPropertyChanged("DoneButtonEnabled");
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:Xamarin.Forms.Entry"/> has border enabled.
        /// </summary>
        /// <value><c>true</c> if has border enabled; otherwise, <c>false</c>.</value>
        public bool HideBorderEnabled {
            get { return (bool)GetValue(HideBorderProperty); }
            set {
                SetValue(HideBorderProperty, value);
                // The bindable property is named "HideBorder", so this call is what raises a
                // change under the name "HideBorderEnabled".
                OnPropertyChanged("HideBorderEnabled");
            }
        }

        /// <value><c>true</c> if hide entry line android; otherwise, <c>false</c>.</value>
        public bool HideEntryLineAndroid {
            get { return (bool)GetValue(HideEntryLineAndroidProperty); }
            set {
                SetValue(HideEntryLineAndroidProperty, value);
                OnPropertyChanged("HideEntryLineAndroid");
            }
        }

        /// <value><c>true</c> if show custom android cursor; otherwise, <c>false</c>.</value>
        public bool ShowCustomAndroidCursor {
            get { return (bool)GetValue(ShowCustomAndroidCursorProperty); }
            set {
                SetValue(ShowCustomAndroidCursorProperty, value);
                OnPropertyChanged("ShowCustomAndroidCursor");
            }
        }
    }
}
