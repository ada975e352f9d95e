/*
 * Typed accessors for configuration values. Each Get overload passes the selector lambda and this
 * instance to ExtendedPropertyProvider. That provider returns the per-user value stored under the
 * property's RemoteConfigMapping path when present, otherwise the value the lambda reads here.
 * GetLocalized then treats the string as an optional JSON map from language name to text and picks
 * the requested or current culture's entry.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using LORVINOR.Core.Extensions;
using LORVINOR.Models;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace LORVINOR.Core
{
    /// <inheritdoc />
    public partial class AppConfiguration
    {
        /// <inheritdoc />
        public bool Get(Expression<System.Func<IConfigurationProperties, bool>> lambda)
        {
            return propertyProvider.Get(lambda, this);
        }

        /// <inheritdoc />
        public string Get(Expression<System.Func<IConfigurationProperties, string>> lambda)
        {
            return propertyProvider.Get(lambda, this);
        }

        /// <inheritdoc />
        public int Get(Expression<System.Func<IConfigurationProperties, int>> lambda)
        {
            return propertyProvider.Get(lambda, this);
        }

        /// <inheritdoc />
        public double Get(Expression<System.Func<IConfigurationProperties, double>> lambda)
        {
            return propertyProvider.Get(lambda, this);
        }

        /// <inheritdoc />
        public string GetLocalized(Expression<System.Func<IConfigurationProperties, string>> lambda, AvailableCulture? culture = null)
        {
            // Same lookup as the string Get, so a per-user value can also carry the localized map.
            string result = propertyProvider.Get(lambda, this);

            try
            {
                // Text that is not a JSON object of string values throws and goes to the catch,
                // leaving result as the raw string; "{}" parses to an empty dictionary, so result
                // stays "{}".
                var remoteProperties = JsonConvert.DeserializeObject<Dictionary<string, string>>(result);
                if (remoteProperties != null && remoteProperties.Any())
                {
                    var requestedCulture = culture ?? Dependencies.LocalizationService.CurrentCulture;
                    var requestedLanguage = requestedCulture.DisplayName();
                                                 
                    // Example: for {"English":"Hi","Deutsch":"Hallo"}, a culture whose
                    // DisplayName() is "Deutsch" gives "Hallo"; a name absent from the map falls
                    // back to the first entry the dictionary enumerates.
                    result = !remoteProperties.ContainsKey(requestedLanguage)
                        ? remoteProperties.First().Value
                        : remoteProperties[requestedLanguage];
                }
            } 
            catch 
            {
                // The key is computed only for the warning; the unparsed string is still returned.
                string remotePropertyName = ExtendedPropertyProvider.GetName(lambda);
                Logger.Current.Warn("[AppConfiguration - GetLocalized]: can not deserialize localized string from firebase. key - " + remotePropertyName);
            }

            return result;
        }
    }
}
