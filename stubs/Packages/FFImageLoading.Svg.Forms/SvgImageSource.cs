// Stands in for FFImageLoading.Svg.Forms' SvgImageSource: an image source reading an SVG embedded
// resource (looked up in the given assembly, else in the loaded assemblies). Drawing the SVG is left to
// the view that shows it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgImageSource : StreamImageSource
    {
        public string Resource { get; private set; }

        public Dictionary<string, string> ReplaceStringMap { get; private set; }

        public static SvgImageSource FromResource(string resource, Assembly resolvingAssembly = null, int vectorWidth = 0, int vectorHeight = 0, bool useDipUnits = true, Dictionary<string, string> replaceStringMap = null)
        {
            return new SvgImageSource
            {
                Resource = resource,
                ReplaceStringMap = replaceStringMap,
                Stream = token => Task.FromResult(OpenResource(resource, resolvingAssembly))
            };
        }

        static Stream OpenResource(string name, Assembly assembly)
        {
            var assemblies = assembly != null ? new[] { assembly } : AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();
            foreach (var candidate in assemblies)
            {
                if (candidate.GetManifestResourceNames().Contains(name))
                    return candidate.GetManifestResourceStream(name);
            }
            return null;
        }
    }
}
