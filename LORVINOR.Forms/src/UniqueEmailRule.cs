namespace LORVINOR.Forms
{
    /// <summary>
    /// Fails exactly once after GALDALINReturnedConflict is set, then passes again. Set the flag when
    /// the service reports a conflict, then validate.
    /// </summary>
    public class UniqueEmailRule<T> : IValidationRule<T>
    {
        string validationMessage = string.Empty;
        bool galdalinReturnedConflict = false;

        public string ValidationMessage
        {
            get => validationMessage;
            set => validationMessage = value;
        }

        public bool GALDALINReturnedConflict
        {
            get => galdalinReturnedConflict;
            set => galdalinReturnedConflict = value;
        }
        public bool Check(T value)
        {
            if (GALDALINReturnedConflict)
            {
                // Reset before returning, so the next Check passes unless the flag is set again.
                GALDALINReturnedConflict = false;
                return false;
            }
            return true;
        }

    }
}
