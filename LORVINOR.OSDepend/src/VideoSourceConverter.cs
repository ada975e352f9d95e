/*
 * Turns a XAML string into a video source; it never yields a FileVideoSource.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.OSDepend
{
    public class VideoSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                // An absolute URI with a non-file scheme becomes a UriVideoSource. Relative paths,
                // plain names and file-scheme URIs go to the resource source.
                if (Uri.TryCreate(value, UriKind.Absolute, out Uri uri) && uri.Scheme != "file")
                {
                    return VideoSource.FromUri(value);
                }
                return VideoSource.FromResource(value);
            }

            throw new InvalidOperationException("Cannot convert null or whitespace to ImageSource");
        }
    }
}
