using System;
using System.Windows.Input;

namespace LORVINOR.Forms
{
    /// <summary>
    /// One form field: its placeholder, value and error, and the command that validates it.
    /// </summary>
    public class EntryWithErrorViewModel : ViewModelBase
    {
        string _placeholder;
        string _value;
        string _error;
        bool _isEnable = true;

        public EntryWithErrorViewModel(ContentPageBase page) : base(page)
        {
        }

        public string Placeholder
        {
            get => _placeholder;
            set => SetProperty(ref _placeholder, value);
        }

        /// <summary>
        /// ValueChanged runs after a changed value is stored.
        /// </summary>
        public string Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                {
                    OnPropertyChanged(nameof(IsModalValid));
                    ValueChanged?.Invoke(value);
                }
            }
        }

        public string Error
        {
            get => _error;
            set
            {
                if (SetProperty(ref _error, value))
                {
                    OnPropertyChanged(nameof(HasError));
                    OnPropertyChanged(nameof(IsModalValid));
                }
            }
        }

        public bool HasError => !string.IsNullOrEmpty(Error);

        public bool IsEnable
        {
            get => _isEnable;
            set => SetProperty(ref _isEnable, value);
        }

        /// <summary>
        /// A field is valid when it holds a value and shows no error.
        /// </summary>
        public bool IsModalValid => !HasError && !string.IsNullOrWhiteSpace(Value);

        public ICommand ValidationCommand { get; set; }

        public Action<string> ValueChanged { get; set; }
    }
}
