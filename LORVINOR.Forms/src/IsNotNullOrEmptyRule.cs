/*
 * Validation rule that passes only for a string with at least one non-whitespace character; null,
 * "", "   " and any non-string value fail, since the as-cast yields null.
 */
namespace LORVINOR.Forms
{
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        string validationMessage = string.Empty;
        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public bool Check(T value)
        {
            if (value is null)
            {
                return false;
            }

            return !string.IsNullOrWhiteSpace(value as string);
        }
    }
}
