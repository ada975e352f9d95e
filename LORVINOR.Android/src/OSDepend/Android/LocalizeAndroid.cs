/*
 * Turns the Java default locale into a .NET culture name by swapping underscores for hyphens, for
 * example en_US to en-US. GetCurrentCultureInfo falls back to the current UI culture when that
 * name is not a valid culture. It returns "en" only if reading the UI culture also throws.
 */
using System;
using System.Globalization;
using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.OSDepend.Android
{
    public class LocalizeAndroid : ILocalize
    {
        /// <summary>
        /// The device's locale as a .NET culture name, e.g. "en-US".
        /// </summary>
        public string GetDeviceLocale()
        {
            return Java.Util.Locale.Default.ToString().Replace("_", "-");
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            try
            {
                var androidLocale = Java.Util.Locale.Default;
                // Locale strings with extra parts, such as a variant, may be rejected by
                // CultureInfo, and that leads to the fallback.
                var netLanguage = androidLocale.ToString().Replace("_", "-");

                return new CultureInfo(netLanguage);
            }

            catch (Exception)
            {
                try
                {
                    return CultureInfo.CurrentUICulture;
                }
                catch (Exception ex)
                {
                    Analytics.Current.TrackException(ex);
                    Logger.Current.Error(ex);
                }
            }

            // This is reached only when both the locale and the UI culture lookups have failed.
            return new CultureInfo("en");
        }
    }
}
