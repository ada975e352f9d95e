/*
 * Validation rule that passes when the value converts to a double no larger than MaxValue; the
 * default MaxValue of double.MaxValue accepts any finite number.
 */
using System;
namespace LORVINOR.Forms
{
    public class IsMaxValueValid<T> : IValidationRule<T>
    {
        string validationMessage;
        double maxValue = double.MaxValue;
        bool isEmptyAllowed;

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public double MaxValue
        {
            get => maxValue;
            set => maxValue = value;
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
                // A null, empty or whitespace string returns IsEmptyAllowed, which defaults to
                // false.
                if (string.IsNullOrWhiteSpace(value as string))
                {
                    return IsEmptyAllowed;
                }
                // Conversion uses the current culture; with MaxValue 10, "10" passes because
                // equality is allowed, while "12" fails.
                if(Convert.ToDouble(value) > (MaxValue))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                // Text that isn't a number throws during conversion and ends here as a failure.
                return false;
            }
        }
    }
}
