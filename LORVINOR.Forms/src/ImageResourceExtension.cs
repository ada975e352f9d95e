/*
 * Resolves image names to embedded images in this assembly, for XAML markup and for code. A name
 * becomes a resource id in three parts: the static prefix, the localization prefix from Strings,
 * and the name. ProvideValue first tries the localized id. If that is missing and the current
 * localization is not English, it falls back to the English id without checking whether that id
 * exists. The culture taken from ILocalize at construction is used only in the failure message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

using LORVINOR.Forms.Resources;
using LORVINOR.OSDepend;

using LORVINOR.Utilities;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [ContentProperty("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
        #region Static Properties

        private static string imageResourceIdPrefix = "LORVINOR.Forms.Resources.Images.";

        /// <summary>
        /// The setter changes a shared static, so a new value affects resource ids for every
        /// instance and every later static call.
        /// </summary>
        public static string ImageResourceIdPrefix
        {
            get { return imageResourceIdPrefix; }
            set { imageResourceIdPrefix = value; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// ProvideValue does not use its service provider, so passing null works here. The result
        /// is null when Source is null or when the English lookup fails.
        /// </summary>
        public static ImageSource GetImageNamed(string name)
        {
            var image = new ImageResourceExtension { Source = name };
            return (ImageSource)image.ProvideValue(null);
        }

        /// <summary>
        /// The culture part comes from Strings, not from the cultureInfo field. For example, prefix
        /// "en." and name "logo.png" give "LORVINOR.Forms.Resources.Images.en.logo.png".
        /// </summary>
        public static string GetLocalResourceId(string resourceName)
        {
            var cultureLanguageName = Strings.ImageResourceIdLocalizationPrefix;
            return ImageResourceIdPrefix + cultureLanguageName + resourceName;
        }

        #endregion

        #region Private Constants

        private const string DefaultImageResourceIdLocalizationPrefix = "en.";

        #endregion

        #region Private Readonly fields

        private readonly CultureInfo cultureInfo;

        #endregion

        #region Constructor

        public ImageResourceExtension() : this(Core.Dependencies.Localize) { }

        /// <summary>
        /// The culture is captured once, so a later change of language does not affect an existing
        /// instance.
        /// </summary>
        public ImageResourceExtension(ILocalize localize)
        {
            cultureInfo = localize.GetCurrentCultureInfo();
        }
        #endregion

        #region Public Properties

        public string Source { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Unlike ProvideValue, this tries only the localized id and has no English fallback. It
        /// returns null when the resource is missing or the lookup throws, and any stream it
        /// returns must be disposed by the caller.
        /// </summary>
        public Stream GetImageAsStream()
        {
            var resourceId = GetLocalResourceId(Source);

            try
            {
                return Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceId);
            }
            catch (Exception)
            {
            }

            return null;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
            {
                return null;
            }

            var resourceId = GetLocalResourceId(Source);

            try
            {
                // The stream is opened only to test whether the resource exists, and ImageSource
                // then builds its own source from the id.
                if (Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceId) != null)
                {
                    return ImageSource.FromResource(resourceId);
                }
            }
            catch (Exception)
            {
            }

            // With prefix "fr." and Source "logo.png", this returns the id for
            // "LORVINOR.Forms.Resources.Images.en.logo.png". When the prefix is already "en."
            // there is nothing left to try, so execution falls through to the failure below.
            if (!Strings.ImageResourceIdLocalizationPrefix.Equals(DefaultImageResourceIdLocalizationPrefix))
            {
                return ImageSource.FromResource(ImageResourceIdPrefix + DefaultImageResourceIdLocalizationPrefix + Source);
            }

            PFAssert.Fail(string.Format($"Image '{Source}' was not found in resources for culture '{cultureInfo.Name}'.", nameof(Source)));
            return null;
        }

        #endregion
    }
}
