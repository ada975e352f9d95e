/*
 * Opens a named file from the app's Android assets as a stream, using the current activity's
 * application context; the caller disposes it.
 */
using Plugin.CurrentActivity;
using System.IO;

namespace LORVINOR.OSDepend.Android
{
    public class AssetUtils : IAssetUtils
    {
        public Stream GetFontStream(string fontName)
        {
            Stream stream;

            stream = CrossCurrentActivity.Current.AppContext.Assets.Open(fontName);

            return stream;
        }
    }
}
