/*
 * Builds SkiaSharp objects from three sources. A bitmap is downloaded over HTTP and buffered into
 * memory before decoding. A typeface is read from a font stream supplied by AssetUtils. An SVG is
 * read from this assembly's embedded resources, and GetImageStream forms the resource name by
 * prefixing the assembly name. Each stream is disposed once the SkiaSharp object has been created
 * from it.
 */
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using SkiaSharp;
using SkiaSharp.Extended.Svg;
using static LORVINOR.Core.Dependencies;

namespace LORVINOR.Forms
{
    public static class SkiaSharpHelper
    {
        public static async Task<SKBitmap> LoadBitmapByURL(string url)
        {
            using (var httpClient = new HttpClient())
            using (var stream = await httpClient.GetStreamAsync(url))
            using (var memStream = new MemoryStream())
            {
                await stream.CopyToAsync(memStream);
                // Rewinds the buffer so Decode reads the copied bytes from the start rather than
                // from the end.
                memStream.Seek(0, SeekOrigin.Begin);
                return SKBitmap.Decode(memStream);
            }
        }

        public static SKTypeface GetTypefaceByName(string typefaceName)
        {
            SKTypeface skTypeface;
            using (Stream stream = AssetUtils.GetFontStream(typefaceName))
            {
                skTypeface = SKTypeface.FromStream(stream);
                stream.Close();
                stream.Dispose();
            }
            return skTypeface;
        }

        public static SKSvg GetSvgByName(string svgName, SKSize size)
        {
            var svg = new SKSvg(size);

            using (var svgStream = GetImageStream(svgName))
            {
                svg.Load(svgStream);
            }

            return svg;
        }

        public static Stream GetImageStream(string svgName)
        {
            var assembly = typeof(SkiaSharpHelper).GetTypeInfo().Assembly;
            // For example, an assembly named App and "logo.svg" give "App.logo.svg"; an unmatched
            // name yields null.
            return assembly.GetManifestResourceStream(assembly.GetName().Name + "." + svgName);
        }
    }
}
