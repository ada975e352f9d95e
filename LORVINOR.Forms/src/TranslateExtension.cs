/*
 * Looks up localized strings by key in the assembly's Strings resources for a culture captured
 * from ILocalize at construction. It serves XAML markup through ProvideValue and code through
 * GetStringNamed.
 */
using System;

using System.Globalization;
using System.Reflection;
using System.Resources;

using LORVINOR.OSDepend;

using LORVINOR.Utilities;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        #region Private Constants

        private const string ResourceId = "LORVINOR.Forms.Resources.Strings";

        #endregion

        #region Private Readonly fields
        private readonly CultureInfo ci;
        #endregion
        #region Constructor
        public TranslateExtension() : this(Core.Dependencies.Localize) { }

        public TranslateExtension(ILocalize localize)
        {
            ci = localize.GetCurrentCultureInfo();
        }
        #endregion

        #region Public Properties

        public string Text { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// A null key gives an empty string rather than null, so bound text never receives null.
        /// </summary>
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                return string.Empty;
            }

            // A new ResourceManager is created on every call, and nothing is cached between
            // lookups.
            var resourceManager = new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly);

            // If the specific culture has no entry, ResourceManager falls back through parent
            // cultures to the neutral resources before returning null.
            var translation = resourceManager.GetString(Text, ci);

            // A missing key is reported through PFAssert and then yields an empty string, so
            // callers always get a non-null string.
            if (translation == null)
            {
                PFAssert.Fail(string.Format($"Key '{Text}' was not found in resources '{ResourceId}' for culture '{ci.Name}'.", nameof(Text)));
                translation = string.Empty;
            }

            return translation;
        }

        public static string GetStringNamed(string name)
        {
            var translation = new TranslateExtension { Text = name };
            return (string)translation.ProvideValue(null);
        }

        #endregion
    }
}
