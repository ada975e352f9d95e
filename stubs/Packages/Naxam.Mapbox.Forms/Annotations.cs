// Stands in for Naxam.Mapbox's annotations (the pins on the map) and the style layer type that
// LORVINOR's MapStyleDTO holds.
using Xamarin.Forms;

namespace Naxam.Mapbox.Annotations
{
    public class Annotation : BindableObject
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }

        /// <summary>The native map's handle for the drawn pin, which a platform renderer sets.</summary>
        public System.IntPtr NativeHandle { get; set; }
    }

    public class SymbolAnnotation : Annotation
    {
        public LatLng Coordinates { get; set; }
        public IconImageSource IconImage { get; set; }
    }

    /// <summary>A pin's icon: the image id the map's style knows it by, given as a string.</summary>
    public class IconImageSource
    {
        public string Id { get; set; }

        public static implicit operator IconImageSource(string id) => id == null ? null : new IconImageSource { Id = id };
    }

    // A pin that a map's item template builds: its position and icon, bindable, kept in Coordinates and IconImage.
    public class MarkerView : SymbolAnnotation
    {
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(LatLng), typeof(MarkerView),
            propertyChanged: (b, o, n) => ((MarkerView)b).Coordinates = (LatLng)n);
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(MarkerView),
            propertyChanged: (b, o, n) => ((MarkerView)b).IconImage = (string)n);
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(MarkerView), false);
        public static readonly BindableProperty AnchorProperty = BindableProperty.Create(nameof(Anchor), typeof(Point), typeof(MarkerView), new Point(0.5, 0.5));

        public LatLng Position
        {
            get => (LatLng)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        public Point Anchor
        {
            get => (Point)GetValue(AnchorProperty);
            set => SetValue(AnchorProperty, value);
        }
    }
}

namespace Naxam.Mapbox.Layers
{
    public class Layer
    {
    }
}
