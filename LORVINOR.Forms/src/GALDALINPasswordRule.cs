namespace LORVINOR.Forms
{
    /// <summary>
    /// Fails exactly once after GALDALINReturnedPasswordError is set, then passes again. Set the flag
    /// after the service rejects the password, then validate.
    /// </summary>
    public class GALDALINPasswordRule<T> : IValidationRule<T>
    {
        string validationMessage = string.Empty;
        bool galdalinReturnedPasswordError = false;

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public bool GALDALINReturnedPasswordError
        {
            get => galdalinReturnedPasswordError;
            set => galdalinReturnedPasswordError = value;
        }
        public bool Check(T value)
        {
            if (GALDALINReturnedPasswordError)
            {
                // Reset before returning, so the next Check passes unless the flag is set again.
                GALDALINReturnedPasswordError = false;
                return false;
            }
            return true;
        }
    }
}
