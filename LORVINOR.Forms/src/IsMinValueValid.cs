/*
 * Validation rule that passes when the value converts to a double of at least MinValue, which
 * defaults to 0, so negative numbers fail unless the bound is lowered.
 */
using System;
namespace LORVINOR.Forms
{
    public class IsMinValueValid<T>: IValidationRule<T>
    {
        string validationMessage;
        double minValue = 0;
        bool isEmptyAllowed;

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public double MinValue
        {
            get => minValue;
            set => minValue = value;
        }

        public bool IsEmptyAllowed
        {
            get => isEmptyAllowed;
            set => isEmptyAllowed = value;
        }

        public bool Check(T value)
        {
            try
            {
                // A null, empty or whitespace string returns IsEmptyAllowed instead of being
                // compared.
                if (string.IsNullOrWhiteSpace(value as string))
                {
                    return IsEmptyAllowed;
                }

                // The comparison is inclusive: with MinValue 18, "18" passes and "17.9" fails.
                return Convert.ToDouble(value) >= MinValue;
            }
            catch
            {
                // Text that doesn't convert fails rather than throwing.
                return false;
            }
        }
    }
}
