// Stands in for FFImageLoading.Forms' ImageSourceConverter: turns "resource://Name" into the embedded
// resource of that name (looked up in the loaded assemblies), an http(s) address into a Uri source and
// anything else into a file source.
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class ImageSourceConverter : TypeConverter
    {
        const string ResourceScheme = "resource://";

        public override object ConvertFromInvariantString(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;

            if (value.StartsWith(ResourceScheme, StringComparison.OrdinalIgnoreCase))
            {
                var name = value.Substring(ResourceScheme.Length);
                return ImageSource.FromStream(() => OpenResource(name));
            }

            if (Uri.TryCreate(value, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                return ImageSource.FromUri(uri);

            return ImageSource.FromFile(value);
        }

        static Stream OpenResource(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                if (assembly.GetManifestResourceNames().Contains(name))
                    return assembly.GetManifestResourceStream(name);
            }
            return null;
        }
    }
}
