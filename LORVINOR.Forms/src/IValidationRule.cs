/*
 * Generic validation rule. Check tests a value, and ValidationMessage is settable.
 */
namespace LORVINOR.Forms
{
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }
        bool Check(T value);
    }
}
