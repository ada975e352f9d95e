namespace LORVINOR.Core
{
    /// <summary>
    /// Which field of a request the server turned down, so the page can point at it.
    /// </summary>
    public enum ValidationError
    {
        ErrorAbcBirthYear
    }

    public class ValidationResponse
    {
        public ValidationError ValidationError { get; set; }
    }
}
