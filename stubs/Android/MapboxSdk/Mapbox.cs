// Stand-in for the Mapbox Maps SDK for Android (Com.Mapbox.Mapboxsdk, its annotation plugin, Com.Mapbox.Geojson).
// No tiles, renderer or screen here: a MapboxMap keeps its camera, style, style images and UI settings, camera
// updates are applied at once (start, move and idle are reported, then the map view's camera listeners), a symbol
// manager keeps its symbols, and a query for rendered features finds none (nothing is rendered).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Com.Mapbox.Mapboxsdk.Annotations;
using Com.Mapbox.Mapboxsdk.Camera;
using Com.Mapbox.Mapboxsdk.Geometry;
using Com.Mapbox.Mapboxsdk.Maps;

namespace Com.Mapbox.Mapboxsdk
{
	public sealed class Mapbox : Java.Lang.Object
	{
		static Mapbox instance;

		Mapbox (string accessToken)
		{
			AccessToken = accessToken;
		}

		public string AccessToken { get; }

		public static Mapbox GetInstance (Context context, string accessToken)
		{
			return instance ?? (instance = new Mapbox (accessToken));
		}
	}
}

namespace Com.Mapbox.Geojson
{
	public sealed class Feature : Java.Lang.Object
	{
	}
}

namespace Com.Mapbox.Mapboxsdk.Geometry
{
	public class LatLng : Java.Lang.Object
	{
		public LatLng ()
		{
		}

		public LatLng (double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public class LatLngBounds : Java.Lang.Object
	{
		LatLngBounds (double north, double east, double south, double west)
		{
			LatNorth = north;
			LonEast = east;
			LatSouth = south;
			LonWest = west;
		}

		public double LatNorth { get; }
		public double LonEast { get; }
		public double LatSouth { get; }
		public double LonWest { get; }

		/// <summary>
		/// This is a plain average, so bounds that cross the antimeridian, say west 170 and east
		/// −170, centre on longitude 0 here, while the Mapbox SDK centres them on 180.
		/// </summary>
		public LatLng Center => new LatLng ((LatNorth + LatSouth) / 2, (LonEast + LonWest) / 2);

		/// <summary>
		/// Nothing is checked in this stub. The SDK's From throws IllegalArgumentException when
		/// north is below south or when a latitude is out of range.
		/// </summary>
		public static LatLngBounds From (double latNorth, double lonEast, double latSouth, double lonWest)
		{
			return new LatLngBounds (latNorth, lonEast, latSouth, lonWest);
		}
	}
}

namespace Com.Mapbox.Mapboxsdk.Annotations
{
	public class Marker : Java.Lang.Object
	{
		public long Id { get; set; }
	}
}

namespace Com.Mapbox.Mapboxsdk.Camera
{
	public sealed class CameraPosition : Java.Lang.Object
	{
		public CameraPosition (LatLng target, double zoom, double tilt, double bearing)
		{
			Target = target;
			Zoom = zoom;
			Tilt = tilt;
			Bearing = bearing;
		}

		public LatLng Target { get; }
		public double Zoom { get; }
		public double Tilt { get; }
		public double Bearing { get; }

		public sealed class Builder : Java.Lang.Object
		{
			LatLng target = new LatLng ();
			double zoom, tilt, bearing;

			public Builder ()
			{
			}

			public Builder (CameraPosition position)
			{
				target = position.Target;
				zoom = position.Zoom;
				tilt = position.Tilt;
				bearing = position.Bearing;
			}

			public Builder Target (LatLng value) { target = value; return this; }
			public Builder Zoom (double value) { zoom = value; return this; }
			public Builder Tilt (double value) { tilt = value; return this; }
			public Builder Bearing (double value) { bearing = value; return this; }

			public CameraPosition Build ()
			{
				return new CameraPosition (target, zoom, tilt, bearing);
			}
		}
	}

	/// <summary>A change of the camera, worked out from the camera it applies to.</summary>
	public sealed class CameraUpdate : Java.Lang.Object
	{
		readonly Func<CameraPosition, CameraPosition> apply;

		internal CameraUpdate (Func<CameraPosition, CameraPosition> apply)
		{
			this.apply = apply;
		}

		internal CameraPosition GetCameraPosition (CameraPosition current)
		{
			return apply (current);
		}
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewCameraPosition (CameraPosition position) => new CameraUpdate (_ => position);
		public static CameraUpdate ZoomTo (double zoom) => new CameraUpdate (c => new CameraPosition.Builder (c).Zoom (zoom).Build ());
		public static CameraUpdate TiltTo (double tilt) => new CameraUpdate (c => new CameraPosition.Builder (c).Tilt (tilt).Build ());
		public static CameraUpdate BearingTo (double bearing) => new CameraUpdate (c => new CameraPosition.Builder (c).Bearing (bearing).Build ());

		/// <summary>Centres on the bounds; with no screen to fit them to, the zoom is kept.</summary>
		public static CameraUpdate NewLatLngBounds (LatLngBounds bounds, int padding) =>
			new CameraUpdate (c => new CameraPosition.Builder (c).Target (bounds.Center).Build ());
	}
}

namespace Com.Mapbox.Mapboxsdk.Utils
{
	public static class BitmapUtils
	{
		/// <summary>The bitmap a bitmap drawable holds; no canvas here to draw any other drawable into.</summary>
		public static Bitmap GetBitmapFromDrawable (Android.Graphics.Drawables.Drawable drawable)
		{
			return (drawable as Android.Graphics.Drawables.BitmapDrawable)?.Bitmap;
		}
	}
}

namespace Com.Mapbox.Mapboxsdk.Maps
{
	public interface IOnMapReadyCallback
	{
		void OnMapReady (MapboxMap mapboxMap);
	}

	public sealed class UiSettings : Java.Lang.Object
	{
		public bool TiltGesturesEnabled { get; set; } = true;
		public bool RotateGesturesEnabled { get; set; } = true;
		public bool AttributionEnabled { get; set; } = true;
		public bool LogoEnabled { get; set; } = true;
	}

	public sealed class Style : Java.Lang.Object
	{
		readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap> ();

		internal Style (string uri)
		{
			Uri = uri;
		}

		public string Uri { get; }
		public string Url => Uri;

		public Bitmap GetImage (string id) => images.TryGetValue (id, out var image) ? image : null;

		public void AddImage (string id, Bitmap image)
		{
			images [id] = image;
		}
	}

	public sealed class Projection : Java.Lang.Object
	{
		readonly MapboxMap map;

		internal Projection (MapboxMap map)
		{
			this.map = map;
		}

		/// <summary>Web-Mercator pixels (512 per tile) from the camera target, which stands at the origin.</summary>
		public PointF ToScreenLocation (LatLng latLng)
		{
			// Bearing and tilt are not used, so a rotated or tilted camera gives the same point as
			// a flat, north-up one. The SDK's projection takes both into account.
			var scale = 512 * Math.Pow (2, map.CameraPosition.Zoom);
			double X (double lon) => (lon + 180) / 360 * scale;
			double Y (double lat)
			{
				var s = Math.Sin (lat * Math.PI / 180);
				return (0.5 - Math.Log ((1 + s) / (1 - s)) / (4 * Math.PI)) * scale;
			}
			var target = map.CameraPosition.Target;
			return new PointF ((float) (X (latLng.Longitude) - X (target.Longitude)), (float) (Y (latLng.Latitude) - Y (target.Latitude)));
		}
	}

	public sealed class MapboxMap : Java.Lang.Object
	{
		public const int ReasonApiAnimation = 3;

		readonly MapView mapView;

		internal MapboxMap (MapView mapView)
		{
			this.mapView = mapView;
			Projection = new Projection (this);
		}

		public CameraPosition CameraPosition { get; private set; } = new CameraPosition (new LatLng (), 0, 0, 0);
		public UiSettings UiSettings { get; } = new UiSettings ();
		public Style Style { get; private set; }
		public Projection Projection { get; }
		public IInfoWindowAdapter InfoWindowAdapter { get; set; }

		/// <summary>
		/// InfoWindowClick, MapClick and CameraMoveCancel are never raised in this stub, because
		/// there is no touch input and a camera change cannot be interrupted.
		/// </summary>
		public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;
		public event EventHandler<MapClickEventArgs> MapClick;
		public event EventHandler CameraIdle;
		public event EventHandler<CameraMoveStartedEventArgs> CameraMoveStarted;
		public event EventHandler CameraMoveCancel;
		public event EventHandler CameraMove;

		/// <summary>
		/// The style is set, and the style-loaded and then rendered-fully listeners run, before
		/// this returns. The SDK loads a style asynchronously and reports it later.
		/// </summary>
		public void SetStyle (string styleUri)
		{
			Style = new Style (styleUri);
			mapView.RaiseStyleLoaded ();
		}

		public IList<Com.Mapbox.Geojson.Feature> QueryRenderedFeatures (RectF coordinates, params string [] layerIds)
		{
			return new List<Com.Mapbox.Geojson.Feature> ();
		}

		public void MoveCamera (CameraUpdate update)
		{
			ApplyCamera (update);
		}

		public void AnimateCamera (CameraUpdate update)
		{
			ApplyCamera (update);
		}

		public void AnimateCamera (CameraUpdate update, int durationMs)
		{
			ApplyCamera (update);
		}

		void ApplyCamera (CameraUpdate update)
		{
			mapView.RaiseCameraWillChange (true);
			CameraMoveStarted?.Invoke (this, new CameraMoveStartedEventArgs (ReasonApiAnimation));
			CameraPosition = update.GetCameraPosition (CameraPosition);
			CameraMove?.Invoke (this, EventArgs.Empty);
			mapView.RaiseCameraIsChanging ();
			mapView.RaiseCameraDidChange (true);
			CameraIdle?.Invoke (this, EventArgs.Empty);
		}

		public interface IInfoWindowAdapter
		{
		}

		public class MapClickEventArgs : EventArgs
		{
			public LatLng P0 { get; }
			public bool Handled { get; set; }
		}

		public class InfoWindowClickEventArgs : EventArgs
		{
			public Marker P0 { get; }
		}

		public class CameraMoveStartedEventArgs : EventArgs
		{
			public CameraMoveStartedEventArgs (int p0) { P0 = p0; }
			public int P0 { get; }
		}
	}

	public class MapView : Android.Widget.FrameLayout
	{
		readonly List<IOnDidFinishLoadingStyleListener> styleListeners = new List<IOnDidFinishLoadingStyleListener> ();
		readonly List<IOnDidFinishRenderingMapListener> renderingListeners = new List<IOnDidFinishRenderingMapListener> ();
		readonly List<IOnCameraWillChangeListener> willChangeListeners = new List<IOnCameraWillChangeListener> ();
		readonly List<IOnCameraIsChangingListener> isChangingListeners = new List<IOnCameraIsChangingListener> ();
		readonly List<IOnCameraDidChangeListener> didChangeListeners = new List<IOnCameraDidChangeListener> ();
		MapboxMap map;

		public MapView (Context context) : base (context)
		{
		}

		/// <summary>The map is ready at once: there are no tiles to wait for.</summary>
		public void GetMapAsync (IOnMapReadyCallback callback)
		{
			callback.OnMapReady (map ?? (map = new MapboxMap (this)));
		}

		public void AddOnDidFinishLoadingStyleListener (IOnDidFinishLoadingStyleListener l) => styleListeners.Add (l);
		public void RemoveOnDidFinishLoadingStyleListener (IOnDidFinishLoadingStyleListener l) => styleListeners.Remove (l);
		public void AddOnDidFinishRenderingMapListener (IOnDidFinishRenderingMapListener l) => renderingListeners.Add (l);
		public void RemoveOnDidFinishRenderingMapListener (IOnDidFinishRenderingMapListener l) => renderingListeners.Remove (l);
		public void AddOnCameraWillChangeListener (IOnCameraWillChangeListener l) => willChangeListeners.Add (l);
		public void RemoveOnCameraWillChangeListener (IOnCameraWillChangeListener l) => willChangeListeners.Remove (l);
		public void AddOnCameraIsChangingListener (IOnCameraIsChangingListener l) => isChangingListeners.Add (l);
		public void RemoveOnCameraIsChangingListener (IOnCameraIsChangingListener l) => isChangingListeners.Remove (l);
		public void AddOnCameraDidChangeListener (IOnCameraDidChangeListener l) => didChangeListeners.Add (l);
		public void RemoveOnCameraDidChangeListener (IOnCameraDidChangeListener l) => didChangeListeners.Remove (l);

		internal void RaiseStyleLoaded ()
		{
			foreach (var l in styleListeners.ToArray ())
				l.OnDidFinishLoadingStyle ();
			foreach (var l in renderingListeners.ToArray ())
				l.OnDidFinishRenderingMap (true);
		}

		internal void RaiseCameraWillChange (bool animated)
		{
			foreach (var l in willChangeListeners.ToArray ())
				l.OnCameraWillChange (animated);
		}

		internal void RaiseCameraIsChanging ()
		{
			foreach (var l in isChangingListeners.ToArray ())
				l.OnCameraIsChanging ();
		}

		internal void RaiseCameraDidChange (bool animated)
		{
			foreach (var l in didChangeListeners.ToArray ())
				l.OnCameraDidChange (animated);
		}

		public interface IOnDidFinishLoadingStyleListener
		{
			void OnDidFinishLoadingStyle ();
		}

		public interface IOnDidFinishRenderingMapListener
		{
			void OnDidFinishRenderingMap (bool fully);
		}

		public interface IOnCameraWillChangeListener
		{
			void OnCameraWillChange (bool animated);
		}

		public interface IOnCameraIsChangingListener
		{
			void OnCameraIsChanging ();
		}

		public interface IOnCameraDidChangeListener
		{
			void OnCameraDidChange (bool animated);
		}
	}

	/// <summary>A fragment that holds a map view; the map view is made with the fragment (no layout inflation here).</summary>
	public class SupportMapFragment : AndroidX.Fragment.App.Fragment
	{
		readonly MapView mapView = new MapView (null);

		public Android.Views.View View => mapView;

		public void GetMapAsync (IOnMapReadyCallback callback)
		{
			mapView.GetMapAsync (callback);
		}

		/// <summary>
		/// This is empty here, like OnResume below. The SDK's fragment passes these lifecycle calls
		/// on to its map view.
		/// </summary>
		public virtual void OnSaveInstanceState (Android.OS.Bundle outState)
		{
		}

		public virtual void OnResume ()
		{
		}
	}
}

namespace Com.Mapbox.Mapboxsdk.Plugins.Annotation
{
	public sealed class Symbol : Java.Lang.Object
	{
		internal Symbol (long id, SymbolOptions options)
		{
			Id = id;
			LatLng = options.LatLng;
			IconImage = options.IconImage;
			Draggable = options.Draggable;
		}

		public long Id { get; }
		public LatLng LatLng { get; }
		public string IconImage { get; }
		public bool Draggable { get; }
	}

	public sealed class SymbolOptions : Java.Lang.Object
	{
		internal LatLng LatLng { get; private set; }
		internal string IconImage { get; private set; }
		internal bool Draggable { get; private set; }

		public SymbolOptions WithLatLng (LatLng value) { LatLng = value; return this; }
		public SymbolOptions WithIconImage (string value) { IconImage = value; return this; }
		public SymbolOptions WithDraggable (bool value) { Draggable = value; return this; }
	}

	public interface IOnSymbolClickListener
	{
		void OnAnnotationClick (Symbol symbol);
	}

	/// <summary>Keeps the symbols drawn on a map, by id; ids count up from 0 as the plugin's do.</summary>
	public sealed class SymbolManager : Java.Lang.Object
	{
		readonly List<IOnSymbolClickListener> clickListeners = new List<IOnSymbolClickListener> ();
		long nextId;

		/// <summary>
		/// The map view, map and style are not kept. Symbols are only recorded in Annotations and
		/// never drawn, and no click listener is ever called.
		/// </summary>
		public SymbolManager (MapView mapView, MapboxMap map, Style style)
		{
		}

		public Android.Util.LongSparseArray Annotations { get; } = new Android.Util.LongSparseArray ();
		/// <summary>
		/// This is only stored, because there is no symbol layer for it to change.
		/// </summary>
		public Java.Lang.Boolean IconAllowOverlap { get; set; }

		public Java.Lang.Object Create (SymbolOptions options)
		{
			var symbol = new Symbol (nextId++, options);
			Annotations.Put (symbol.Id, symbol);
			return symbol;
		}

		public void Delete (IList<Symbol> symbols)
		{
			foreach (var symbol in symbols)
				Annotations.Remove (symbol.Id);
		}

		public void DeleteAll ()
		{
			Annotations.Clear ();
		}

		public void AddClickListener (IOnSymbolClickListener listener) => clickListeners.Add (listener);
		public void RemoveClickListener (IOnSymbolClickListener listener) => clickListeners.Remove (listener);
	}
}
