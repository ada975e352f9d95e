/*
 * Switches the app's culture from an AvailableCulture value and maps the running culture back to
 * one.
 */
using System;
using System.Globalization;
using System.Linq;
using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.Forms.Resources
{
    public class LocalizationService : ILocalizationService
    {

        public void SetSpecificCulture(AvailableCulture culture)
        {
            var culture_info = new CultureInfo(culture.Value());
            Strings.Culture = culture_info;
            CultureInfo.DefaultThreadCurrentCulture = culture_info;
        }

        /// <summary>
        /// Matches each member's DisplayName against the two-letter language code; with no match,
        /// FirstOrDefault yields the enum's default value.
        /// </summary>
        public AvailableCulture CurrentCulture => System.Enum.GetValues(typeof(AvailableCulture)).Cast<AvailableCulture>().FirstOrDefault(c => c.DisplayName() == CultureInfo.CurrentCulture.TwoLetterISOLanguageName);

    }
}
