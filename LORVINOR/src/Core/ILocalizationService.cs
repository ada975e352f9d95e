/*
 * Exposes the current culture and switches to a chosen one.
 */
namespace LORVINOR.Core
{
    public interface ILocalizationService
    {
        AvailableCulture CurrentCulture { get; }

        void SetSpecificCulture(AvailableCulture culture);
    }
}
