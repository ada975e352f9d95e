/*
 * Validation rule that passes only when the value is a string holding at least one ASCII capital
 * A–Z, so "abc" fails and "aBc" passes; null and non-string values fail.
 */
namespace LORVINOR.Forms
{
    public class ContainsCapitalLetterRule<T> : IValidationRule<T>
    {
        string validationMessage = string.Empty;

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public bool Check(T value)
        {
            if (!(value is string stringValue))
            {
                return false;
            }

            var rgx = new System.Text.RegularExpressions.Regex("[A-Z]+");
            return rgx.IsMatch(stringValue);
        }
    }
}
