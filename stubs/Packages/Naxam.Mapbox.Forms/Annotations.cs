// Stands in for Naxam.Mapbox's annotations (the pins on the map) and the style layer type that
// LORVINOR's MapStyleDTO holds.
namespace Naxam.Mapbox.Annotations
{
    public class Annotation
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
    }

    public class SymbolAnnotation : Annotation
    {
        public LatLng Coordinates { get; set; }
        public string IconImage { get; set; }
    }
}

namespace Naxam.Mapbox.Layers
{
    public class Layer
    {
    }
}
