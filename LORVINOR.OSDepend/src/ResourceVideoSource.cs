/*
 * Video source that names a resource by path. VideoSourceConverter produces it for any string that
 * is not an absolute URI with a non-file scheme.
 */
using Xamarin.Forms;

namespace LORVINOR.OSDepend
{
    public class ResourceVideoSource : VideoSource
    {
        public static readonly BindableProperty PathProperty =
            BindableProperty.Create(nameof(Path), typeof(string), typeof(ResourceVideoSource));
        public string Path
        {
            get => (string)GetValue(PathProperty);
            set => SetValue(PathProperty, value);
        }
    }
}
