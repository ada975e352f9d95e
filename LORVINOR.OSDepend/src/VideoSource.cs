/*
 * Abstract video source with factories for its three subclasses and a way to read back the stored
 * string. The TypeConverter attribute lets XAML strings become sources.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.OSDepend
{
    [TypeConverter(typeof(VideoSourceConverter))]
    public abstract class VideoSource : Element
    {
        public static VideoSource FromUri(string uri) =>
            new UriVideoSource { Uri = uri };

        public static VideoSource FromFile(string file) =>
            new FileVideoSource { File = file };

        public static VideoSource FromResource(string path) =>
            new ResourceVideoSource { Path = path };

        public string GetSourceString()
        {
            // Returns the Uri, File or Path of the matching subtype, and null for any other
            // subclass.
            switch (this)
            {
                case UriVideoSource uri:
                    return uri.Uri;
                case FileVideoSource file:
                    return file.File;
                case ResourceVideoSource res:
                    return res.Path;
            }

            return null;
        }
    }
}
