/*
 * Validation rule that tests a string value against a Regex set by the caller, accepting a match
 * anywhere in the string unless the pattern itself is anchored. The AllowNull check runs first, so
 * with AllowNull set any non-string value, null included, passes.
 */
using System.Text.RegularExpressions;

namespace LORVINOR.Forms
{
    public class ContainsRegexRule<T> : IValidationRule<T>
    {
        string validationMessage = string.Empty;

        Regex regularExpressionEvaluator;
        bool allowNull;
        public Regex RegularExpressionEvaluator
        {
            get => regularExpressionEvaluator;
            set => regularExpressionEvaluator = value;
        }

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public bool AllowNull
        {
            get => allowNull;
            set => allowNull = value;
        }

        public bool Check(T value)
        {
            if (!(value is string) && AllowNull)
            {
                return true;
            }

            // Without AllowNull, non-strings fail here, and a missing evaluator makes every string
            // fail instead of throwing.
            if (!(value is string stringValue) || RegularExpressionEvaluator is null)
            {
                return false;
            }

            return RegularExpressionEvaluator.IsMatch(stringValue);
        }
    }
}
