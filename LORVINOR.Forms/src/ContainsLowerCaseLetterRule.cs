/*
 * Validation rule that passes only when the value is a string with at least one ASCII lowercase
 * letter a–z, so "ABC1" fails and "aBC" passes; null and non-string values fail.
 */
namespace LORVINOR.Forms
{
    public class ContainsLowerCaseLetterRule<T> : IValidationRule<T>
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

            var rgx = new System.Text.RegularExpressions.Regex("[a-z]+");
            return rgx.IsMatch(stringValue);
        }
    }
}
