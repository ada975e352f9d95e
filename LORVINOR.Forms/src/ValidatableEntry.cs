using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// An entry bound to a ValidatableObject: it holds the field's validation messages and shows
    /// the first one as its placeholder while the field is empty.
    /// </summary>
    public class ValidatableEntry : ExtendedEntry
    {
        public static readonly BindableProperty ValidationErrorsProperty = BindableProperty.Create(nameof(ValidationErrors), typeof(List<string>), typeof(ValidatableEntry), null,
            propertyChanged: (b, o, n) => ((ValidatableEntry)b).OnValidationErrorsChanged());

        string _placeholder;

        public List<string> ValidationErrors
        {
            get => (List<string>)GetValue(ValidationErrorsProperty);
            set => SetValue(ValidationErrorsProperty, value);
        }

        public bool HasErrors => ValidationErrors?.Any() ?? false;

        void OnValidationErrorsChanged()
        {
            if (_placeholder == null)
                _placeholder = Placeholder ?? string.Empty;
            Placeholder = HasErrors ? ValidationErrors.First() : _placeholder;
            OnPropertyChanged(nameof(HasErrors));
        }
    }
}
