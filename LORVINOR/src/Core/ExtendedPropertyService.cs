using System.Linq;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    public class ExtendedPropertyService : IExtendedPropertyService
    {

        /// <summary>
        /// Get feature flag setting value
        /// </summary>
        /// <param name="remotePropertyName">remote key</param>
        public object GetValueFor(string remotePropertyName)
        {
            return GetValueFor(remotePropertyName, Dependencies.UserManager?.UserDetails?.FeatureFlagDetails);
        }

        /// <summary>
        /// Get feature flag setting value for featureFlagSettings property
        /// </summary>
        public object GetValueFor(string remotePropertyName, FeatureFlagSettings featureFlagSettings)
        {
            // Null or empty flag settings give null, so callers fall back to defaults.
            bool isModelValid = featureFlagSettings != null && featureFlagSettings.Values != null && featureFlagSettings.Values.Any();
            if (isModelValid && featureFlagSettings.Values.TryGetValue(remotePropertyName, out var propertyValue))
            {
                return propertyValue;
            }

            return default;
        }


        /// <summary> 
        /// Try getting value from ExtendedProperty 
        /// </summary>
        /// <returns>The value represented in Boolean</returns>
        public bool? TryGetExtendedBool(string remotePropertyName)
        {
            var value = GetValueFor(remotePropertyName);

            // The match is on exact runtime type, so a flag stored as a long or a string does not
            // count as a bool, int or double and falls back to the default.
            if (value is bool valueAsBool)
            {
                return valueAsBool;
            }

            return null;
        }

        /// <summary> 
        /// Try getting value from ExtendedProperty 
        /// </summary>
        /// <returns>The value represented in Double</returns>
        public double? TryGetExtendedDouble(string remotePropertyName)
        {
            var value = GetValueFor(remotePropertyName);

            if (value is double valueAsDouble)
            {
                return valueAsDouble;
            }

            return null;
        }

        /// <summary>
        /// Try getting value from ExtendedProperty 
        /// </summary>
        /// <returns>The value represented in int</returns>
        public int? TryGetExtendedInt(string remotePropertyName)
        {
            var value = GetValueFor(remotePropertyName);

            // For example, a boxed long 5 gives null here, not 5.
            if (value is int valueAsInt)
            {
                return valueAsInt;
            }

            return null;
        }

        /// <summary>
        /// Try getting value from ExtendedProperty 
        /// </summary>
        /// <returns>The value represented in string</returns>
        public string TryGetExtendedString(string remotePropertyName)
        {
            var value = GetValueFor(remotePropertyName);

            return value as string;
        }
    }
}
