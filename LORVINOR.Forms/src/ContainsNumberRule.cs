/*
 * Validation rule that passes only when the value is a string containing at least one ASCII digit
 * 0–9, so "abc" fails and "a1" passes; null and non-string values fail.
 */
namespace LORVINOR.Forms
{
    public class ContainsNumberRule<T> : IValidationRule<T>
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

            var rgx = new System.Text.RegularExpressions.Regex("[0-9]+");
            return rgx.IsMatch(stringValue);
        }
    }
}
