/*
 * Reads remote properties by name, either as typed nullable results through the TryGetExtended
 * methods or as a raw object, optionally against given feature flag settings.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public interface IExtendedPropertyService
    {
        bool? TryGetExtendedBool(string remotePropertyName);

        double? TryGetExtendedDouble(string remotePropertyName);

        int? TryGetExtendedInt(string remotePropertyName);

        string TryGetExtendedString(string remotePropertyName);

        object GetValueFor(string remotePropertyName);

        object GetValueFor(string remotePropertyName, FeatureFlagSettings featureFlagSettings);
    }
}
