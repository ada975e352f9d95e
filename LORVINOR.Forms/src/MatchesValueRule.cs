using System;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Compares the value with the current Value of FieldToMatch. An unset FieldToMatch counts as a
    /// missing value.
    /// </summary>
    public class MatchesValueRule<T> : IValidationRule<T>
    {
        ValidatableObject<T> fieldToMatch;
        string validationMessage = string.Empty;

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public ValidatableObject<T> FieldToMatch
        {
            get => fieldToMatch;
            set => fieldToMatch = value;
        }

        public bool Check(T value)
        {
            // if both are null, then return true
            if (value is null ||
                FieldToMatch is null || FieldToMatch.Value is null)
            {
                if ((FieldToMatch is null || FieldToMatch.Value is null) && value is null)
                {
                    return true;
                }
            }

            // if only one of the values is missing, they don't match
            if (FieldToMatch is null || value is null || FieldToMatch.Value is null)
            {
                return false;
            }

            // if the values are not null, then get equals result
            return FieldToMatch.Value.Equals(value);
        }
    }
}
