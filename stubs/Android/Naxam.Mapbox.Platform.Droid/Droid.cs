// Stand-in for the Android side of Naxam.Mapbox.Forms: the map fragment its renderer hosts, the info-window adapter
// and the conversions between the Forms and the Mapbox SDK types. No screen here: an info window has no view to show.
using Android.Content;
using Android.Graphics;
using Com.Mapbox.Mapboxsdk.Maps;

namespace Naxam.Controls.Mapbox.Platform.Droid
{
	/// <summary>The map fragment; StateSaved is set once the activity has saved its state (a transaction then
	/// needs CommitAllowingStateLoss) and cleared when it resumes.</summary>
	public class MapViewFragment : SupportMapFragment
	{
		public MapView MapView => View as MapView;

		public bool StateSaved { get; private set; }

		public override void OnSaveInstanceState (Android.OS.Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			StateSaved = true;
		}

		public override void OnResume ()
		{
			base.OnResume ();
			StateSaved = false;
		}
	}
}

namespace Naxam.Mapbox.Platform.Droid
{
	/// <summary>The map's info-window adapter; with no screen here there is no native view to build, so the
	/// map's default window is used.</summary>
	public class CustomInfoWindowAdapter : Java.Lang.Object, MapboxMap.IInfoWindowAdapter
	{
		public CustomInfoWindowAdapter (Context context, Naxam.Controls.Forms.MapView map)
		{
		}
	}
}

namespace Naxam.Mapbox.Platform.Droid.Extensions
{
	public static class MapboxExtensions
	{
		public static Com.Mapbox.Mapboxsdk.Geometry.LatLng ToLatLng (this Naxam.Mapbox.LatLng pos)
		{
			return new Com.Mapbox.Mapboxsdk.Geometry.LatLng (pos.Lat, pos.Long);
		}

		public static Com.Mapbox.Mapboxsdk.Geometry.LatLngBounds ToLatLngBounds (this Naxam.Mapbox.LatLngBounds bounds)
		{
			return Com.Mapbox.Mapboxsdk.Geometry.LatLngBounds.From (bounds.NorthEast.Lat, bounds.NorthEast.Long, bounds.SouthWest.Lat, bounds.SouthWest.Long);
		}

		/// <summary>The square of half-side radius around the point.</summary>
		public static RectF ToRectF (this PointF point, float radius)
		{
			return new RectF (point.X - radius, point.Y - radius, point.X + radius, point.Y + radius);
		}
	}
}
