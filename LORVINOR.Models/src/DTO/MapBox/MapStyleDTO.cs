/*
 * Holds one map style's identity, owner, center coordinates, URL and Mapbox layers as plain
 * settable properties.
 */
using Naxam.Mapbox.Layers;

namespace LORVINOR.Models.DTO.MapBox
{
    public class MapStyleDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Owner { get; set; }
        public double[] Center { get; set; }
        public string UrlString { get; set; }
        public Layer[] Layers { get; set; }
    }
}
