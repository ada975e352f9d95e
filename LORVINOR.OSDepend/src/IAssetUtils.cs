/*
 * Gives a platform-specific stream for a font looked up by name.
 */
using System.IO;

namespace LORVINOR.OSDepend
{
    public interface IAssetUtils
    {
        Stream GetFontStream(string fontName);
    }
}
