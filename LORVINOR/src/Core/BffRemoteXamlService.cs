/*
 * Resolves remote XAML strings for Settings properties marked with RemoteXamlConfigAttribute. A
 * caller passes a Settings property name, which is found by reflection. The attribute's
 * RemoteXamlContent selects a function from RemoteXamlMap. That function, applied to the signed-in
 * user's CtaConfiguration, yields the remote configuration key whose string is returned. Unknown
 * property names raise a PFAssert failure, and SetXamlMapping lets callers replace a content
 * type's key selector.
 */
using LORVINOR.Models;
using LORVINOR.OSDepend;
using LORVINOR.Core.Interfaces;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    public class BffRemoteXamlService : IBffRemoteXamlService
    {        
        /// <summary>
        /// Source of the XAML strings, read by the key the map produces.
        /// </summary>
        IRemoteConfiguration _remoteConfiguration;

        /// <summary>
        /// Maps each content type to a selector that turns the user's CTA configuration into a
        /// remote key; the initializer creates it before the constructor fills it.
        /// </summary>
        Dictionary<RemoteXamlContent, Func<ClientCtaConfiguration, string>> RemoteXamlMap { get; set; } = new Dictionary<RemoteXamlContent, Func<ClientCtaConfiguration, string>>();

        public BffRemoteXamlService(IRemoteConfiguration remoteConfiguration)
        {

            _remoteConfiguration = remoteConfiguration;

            InitializeXamlMap();
        }

        private void InitializeXamlMap()
        {
            // The entries pick CTA keys from the user's CtaConfiguration; indices 0 and 1 yield
            // null if MainCtas is null or shorter.
            RemoteXamlMap.Add(RemoteXamlContent.HomeCTA, x => x?.HomePage?.MainCta);
            RemoteXamlMap.Add(RemoteXamlContent.PromoCTA, x => x?.HomePage?.MainCtas?.ElementAtOrDefault(0));
            // Example: MainCtas ["a","b"] gives "a" for PromoCTA and "b" here; with ["a"] this
            // entry gets null.
            RemoteXamlMap.Add(RemoteXamlContent.HomeCTA_V2, x => x?.HomePage?.MainCtas?.ElementAtOrDefault(1));
            // This content type resolves to a null key unless replaced through SetXamlMapping.
            RemoteXamlMap.Add(RemoteXamlContent.ReferDashboardCTA, x => null);
        }

        /// <summary>
        /// Sets the function that selects the remote property name for the given content.
        /// </summary>
        public void SetXamlMapping(RemoteXamlContent content, Func<ClientCtaConfiguration, string> func)
        {
            // Indexer assignment adds a new content type or overwrites an existing selector,
            // whereas Dictionary.Add would throw on a duplicate.
            RemoteXamlMap[content] = func;
        }

        /// <inheritdoc />
        public bool CanUse(string propertyName)
        {
            // False both for unknown names, after the assertion, and for properties without
            // RemoteXamlConfigAttribute.
            PropertyInfo propertyInfo = typeof(Settings).GetProperty(propertyName);
            if (propertyInfo == null)
            {
                PropertyNotExist();
                return false;
            }

            return Attribute.IsDefined(propertyInfo, typeof(RemoteXamlConfigAttribute));
        }

        private bool GetPropertyInfo(string propertyName, out PropertyInfo propertyInfo)
        {
            // The out value is null whenever false is returned, so callers must check the result
            // first.
            propertyInfo = typeof(Settings).GetProperty(propertyName);
            if (propertyInfo == null)
            {
                PropertyNotExist();
            }

            return propertyInfo != null;
        }

        private void GetRemoteXaml(RemoteXamlConfigAttribute remoteXamlConfigAttribute, ref string xaml)
        {
            // Without the attribute, xaml keeps the caller's empty string.
            if (remoteXamlConfigAttribute != null)
            {
                string remotePropertyName = GetRemotePropertyName(remoteXamlConfigAttribute.RemoteXamlContent);

                // xaml takes whatever GetString returns, so a null result replaces the empty
                // default; the warning covers both null and empty.
                xaml = _remoteConfiguration.GetString(remotePropertyName);

                if (string.IsNullOrEmpty(xaml))
                {
                    Logger.Current.Warn("[BffRemoteXamlService]: received from bff not exist firebase key - {0}", remotePropertyName);
                }
            }
        }

        /// <inheritdoc />
        public string GetRemoteXaml(string propertyName)
        {
            // Returned unchanged when the property is unknown or lacks the attribute.
            var xaml = string.Empty;

            if (GetPropertyInfo(propertyName, out PropertyInfo propertyInfo))
            {
                RemoteXamlConfigAttribute remoteXamlConfigAttribute =
                    Attribute.IsDefined(propertyInfo, typeof(RemoteXamlConfigAttribute))
                       ? Attribute.GetCustomAttribute(propertyInfo, typeof(RemoteXamlConfigAttribute)) as RemoteXamlConfigAttribute
                       : null;

                GetRemoteXaml(remoteXamlConfigAttribute, ref xaml);
            }

            return xaml;
        }

        /// <summary>
        /// Condition should never be met. must be a bug
        /// </summary>
        private void PropertyNotExist()
        {
            PFAssert.Fail("[BffRemoteXamlService]: Remote Xaml Property not found in AppConfiguration.Settings class.");
        }

        private string GetRemotePropertyName(RemoteXamlContent remoteXamlContentType)
        {
            string propertyName;

            // Unmapped content types give an empty key. A null selector stored through
            // SetXamlMapping gives a null key. A missing user, user details or CtaConfiguration
            // also gives null through the built-in selectors' null-conditional access.
            if (RemoteXamlMap.TryGetValue(remoteXamlContentType, out Func<ClientCtaConfiguration, string> func))
            {
                propertyName = func?.Invoke(Dependencies.UserManager?.UserDetails?.CtaConfiguration);
            }
            else
            {
                 propertyName = string.Empty;
            }

            Logger.Current.Debug("[BffRemoteXamlService]: remote property name is " + propertyName);
            return propertyName;
        }
    }
}
