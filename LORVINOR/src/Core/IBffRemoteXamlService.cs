/*
 * CanUse tells whether remote XAML applies to a property name; SetXamlMapping registers a function
 * building that XAML from a CTA configuration.
 */
using System;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    public interface IBffRemoteXamlService
    {
        bool CanUse(string propertyName);

        string GetRemoteXaml(string propertyName);

        void SetXamlMapping(RemoteXamlContent content, Func<ClientCtaConfiguration, string> func);
    }
}
