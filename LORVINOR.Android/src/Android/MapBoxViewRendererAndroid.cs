/*
 * Hosts a Mapbox map inside an Android fragment and keeps an ExtendedMapView element and the
 * native map in step in both directions. OnElementChanged creates a FrameLayout container, places
 * the fragment in it and asks for the map asynchronously. OnMapReady then stores the map, applies
 * the element's gesture, camera and style settings, and hooks the map and fragment events.
 * Annotations become Mapbox symbols, matched back through the symbol id stored in each
 * annotation's NativeHandle, but only after OnDidFinishLoadingStyle has created the SymbolManager.
 * The cameraBusy and queuedZoom flags, set by the camera callbacks, decide whether a zoom request
 * is applied at once or held until the camera goes idle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Acr.UserDialogs;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Com.Mapbox.Mapboxsdk.Annotations;
using Com.Mapbox.Mapboxsdk.Camera;
using Com.Mapbox.Mapboxsdk.Geometry;
using Com.Mapbox.Mapboxsdk.Maps;
using Com.Mapbox.Mapboxsdk.Plugins.Annotation;
using Com.Mapbox.Mapboxsdk.Utils;
using Naxam.Controls.Mapbox.Platform.Droid;
using Naxam.Mapbox;
using Naxam.Mapbox.Annotations;
using Naxam.Mapbox.Platform.Droid;
using Naxam.Mapbox.Platform.Droid.Extensions;
using LORVINOR.Core;
using LORVINOR.Forms;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using MapStyle = Naxam.Controls.Forms.MapStyle;
using Annotation = Naxam.Mapbox.Annotations.Annotation;
using FormsMapView = Naxam.Controls.Forms.MapView;
using LatLng = Com.Mapbox.Mapboxsdk.Geometry.LatLng;
using MapView = Com.Mapbox.Mapboxsdk.Maps.MapView;
using Point = Xamarin.Forms.Point;

namespace LORVINOR.Android
{
    /// <summary>
    /// Renders the Forms map as a fragment-backed native view and receives the MapView style,
    /// render and camera callbacks itself, through the interfaces it implements.
    /// </summary>
    public class MapBoxViewRendererAndroid : ViewRenderer<ExtendedMapView, global::Android.Views.View>, IOnMapReadyCallback,
        MapView.IOnDidFinishLoadingStyleListener, MapView.IOnDidFinishRenderingMapListener,
        MapView.IOnCameraWillChangeListener,
        MapView.IOnCameraIsChangingListener, MapView.IOnCameraDidChangeListener
    {
        /// <summary>
        /// Null until OnMapReady runs; most handlers check it before touching the map.
        /// </summary>
        private MapboxMap map;
        private ExtendedMapViewFragment fragment;
        /// <summary>
        /// Created once in OnDidFinishLoadingStyle, because it needs a loaded Style. Until then,
        /// AddAnnotations and RemoveAnnotations do nothing.
        /// </summary>
        private SymbolManager symbolManager;
        private OnSymbolClickListener clickListener;
        /// <summary>
        /// Zoom used by FocusToLocation when the element's ZoomLevel is unset or about zero.
        /// </summary>
        private const int SIZE_ZOOM = 13;
        private LatLng currentCamera;
        /// <summary>
        /// mapReady turns true in OnMapReady; queuedZoom marks a ZoomLevel change held back until
        /// OnCameraIdle; cameraBusy is true while any camera callback reports movement.
        /// </summary>
        private bool mapReady, queuedZoom, cameraBusy;

        public MapView MapViewControl => fragment?.MapView;

        public MapBoxViewRendererAndroid(Context context ) : base(context)
        {
        }

        /// <summary>
        /// Derives from Java.Lang.Object so the native SymbolManager can call it, and turns a
        /// tapped symbol back into its Forms annotation.
        /// </summary>
        private class OnSymbolClickListener : Java.Lang.Object, IOnSymbolClickListener
        {
            private readonly ExtendedMapView Element;

            public OnSymbolClickListener(ExtendedMapView control)
            {
                Element = control;
            }

            public void OnAnnotationClick(Symbol symbol)
            {
                // With Annotations null, the lifted comparison null > 0 is false, so the tap is
                // ignored.
                if (Element?.Annotations?.Count() > 0)
                {
                    // Relies on AddAnnotations having stored each created symbol's id in the
                    // annotation's NativeHandle.
                    var annotation = Element.Annotations.FirstOrDefault(annotations =>
                        (annotations.NativeHandle).ToInt64() == symbol.Id);
                    if (annotation == null) return;
                    Element?.DidTapOnMarkerCommand?.Execute(annotation);
                }
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ExtendedMapView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Unhooks the old element so it no longer drives symbol updates on this renderer.
                e.OldElement.AnnotationsChanged -= Element_AnnotationChanged;
                if (map != null)
                {
                    RemoveMapEvents();
                }
            }

            if (e.NewElement == null)
            {
                return;
            }
            // Starts the new element with programmatic zoom enabled; OnCameraWillChange can set it
            // back to true later.
            Element.ZoomSetManually = false;
            e.NewElement.AnnotationsChanged += Element_AnnotationChanged;
            if (Control == null)
            {
                // The cast assumes the hosting Context is an AppCompatActivity; any other context
                // throws InvalidCastException here.
                var currentActivity = (AppCompatActivity)Context;
                // A generated id is required because the fragment transaction below places the
                // fragment by container id.
                var frameLayout = new FrameLayout(currentActivity)
                {
                    Id = global::Android.Views.View.GenerateViewId()
                };
                SetNativeControl(frameLayout);
                fragment = new ExtendedMapViewFragment();
                currentActivity.SupportFragmentManager.BeginTransaction()
                    .Replace(frameLayout.Id, fragment)
                    .CommitAllowingStateLoss();

                // OnMapReady is called back later, so the map is not yet available in the rest of
                // this method.
                fragment.GetMapAsync(this);

                currentCamera = null;
                // Runs only if this renderer already received a map earlier; on first creation
                // mapReady is false and OnMapReady does this work instead.
                if (mapReady)
                {
                    if (Element.Annotations != null)
                    {
                        AddAnnotations(Element.Annotations.ToArray());
                        if (Element.Annotations is INotifyCollectionChanged collection)
                        {
                            // Removing before adding keeps exactly one subscription even if one
                            // was already attached.
                            collection.CollectionChanged -= OnAnnotationsCollectionChanged;
                            collection.CollectionChanged += OnAnnotationsCollectionChanged;
                        }
                    }

                    OnMapRegionChanged();
                }
            }
        }

        /// <summary>
        /// Moves the collection-change handler from the old annotations collection to the new one,
        /// then rebuilds all symbols if the map is ready.
        /// </summary>
        private void Element_AnnotationChanged(object sender, Naxam.Controls.Forms.AnnotationChangedEventArgs e)
        {
            if (e.OldAnnotations is INotifyCollectionChanged)
            {
                (e.OldAnnotations as INotifyCollectionChanged).CollectionChanged -= OnAnnotationsCollectionChanged;
            }

            if (e.NewAnnotations is INotifyCollectionChanged)
            {
                (e.NewAnnotations as INotifyCollectionChanged).CollectionChanged += OnAnnotationsCollectionChanged;
            }
            if (mapReady)
            {
                // Both calls post to the main thread in this order, so the delete-all is queued
                // ahead of the new symbol creations.
                RemoveAllAnnotations();
                AddAnnotations(Element?.Annotations?.ToArray());
            }
        }

        public void SetupFunctions()
        {
            var _ = Element;
        }

        private Com.Mapbox.Geojson.Feature[] GetFeaturesAroundPoint(Point point, double radius, string[] layers)
        {
            // Builds a screen-space square of the given radius around the point and keeps only
            // non-null features rendered in the named layers.
            var rect = new PointF((float) point.X, (float) point.Y).ToRectF((float) radius);
            var features = map.QueryRenderedFeatures(rect, layers);
            return features.Where(x => x != null).ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks events before the fragment is released, so no callback reaches a disposed
            // fragment.
            RemoveMapEvents();
            if (fragment != null)
            {
                // The fragment is removed from the fragment manager only when its StateSaved flag
                // is true; either way it is disposed and the field cleared.
                if (fragment.StateSaved)
                {
                    var currentActivity = (AppCompatActivity)Context;
                    var fragmentManager = currentActivity.SupportFragmentManager;
                    fragmentManager.BeginTransaction()
                        .Remove(fragment)
                        .CommitAllowingStateLoss();
                }

                fragment.Dispose();
                fragment = null;
            }

            base.Dispose(disposing);
        }

        private void FocusToLocation(LatLng latLng)
        {
            if (map == null || !mapReady || Element == null)
            {
                return;
            }
            // An unset or near-zero ZoomLevel gives SIZE_ZOOM; otherwise the zoom is slightly
            // farther out than requested, e.g. ZoomLevel 15 gives 15 - 0.375 = 14.625.
            double zoom = Math.Abs(Element.ZoomLevel.GetValueOrDefault() - 0) < 0.01 ? SIZE_ZOOM : Element.ZoomLevel.GetValueOrDefault() - 0.375;
            // Once the zoom has changed away from the element's value, the current camera zoom is
            // kept, so recentring does not undo it.
            if (Element.ZoomSetManually)
            {
                zoom = map.CameraPosition.Zoom;
            }
            var cameraPosition =
                new CameraPosition.Builder().Target(latLng).Zoom(zoom).Build();
            // Animates over 1000 ms, so camera callbacks and OnCameraIdle follow once it ends.
            map.AnimateCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition), 1000);
        }

        protected override void OnElementPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == FormsMapView.CenterProperty.PropertyName)
            {
                // A default-constructed center means no center is set, so the camera stays where
                // it is.
                if (Element.Center == new Naxam.Mapbox.LatLng())
                {
                    return;
                }

                FocusToLocation(Element.Center.ToLatLng());
            }
            else if (e.PropertyName == FormsMapView.MapStyleProperty.PropertyName)
            {
                if (map != null)
                {
                    // Posted to the main thread; UpdateMapStyle itself does not check map.
                    Device.BeginInvokeOnMainThread(UpdateMapStyle);
                }
            }
            else if (e.PropertyName == FormsMapView.PitchEnabledProperty.PropertyName)
            {
                if (map != null)
                {
                    map.UiSettings.TiltGesturesEnabled = Element.PitchEnabled;
                }
            }
            else if (e.PropertyName == FormsMapView.PitchProperty.PropertyName)
            {
                map?.AnimateCamera(CameraUpdateFactory.TiltTo(Element.Pitch));
            }
            else if (e.PropertyName == FormsMapView.RotateEnabledProperty.PropertyName)
            {
                if (map != null)
                {
                    map.UiSettings.RotateGesturesEnabled = Element.RotateEnabled;
                }
            }
            else if (e.PropertyName == FormsMapView.RotatedDegreeProperty.PropertyName)
            {
                map?.AnimateCamera(CameraUpdateFactory.BearingTo(Element.RotatedDegree));
            }
            else if (e.PropertyName == FormsMapView.ZoomLevelProperty.PropertyName)
            {
                if (map != null)
                {
                    // Changes under 0.01 are treated as equal, which stops feedback loops between
                    // camera and element values.
                    var diff = Math.Abs(map.CameraPosition.Zoom - Element.ZoomLevel.GetValueOrDefault());
                    if (diff >= 0.01)
                    {
                        // Applied at once only when the camera is still and the zoom was not
                        // changed away from the element's value; e.g. camera at 12, element set to
                        // 14 during a pan sets queuedZoom, and OnCameraIdle animates to 14 later.
                        if (!cameraBusy && !Element.ZoomSetManually)
                        {
                            map.MoveCamera(CameraUpdateFactory.ZoomTo(Element.ZoomLevel.GetValueOrDefault()));
                            return;
                        }
                        queuedZoom = true;
                    }
                }
            }
        }

        private void UpdateMapStyle()
        {
            // A null style or empty URL leaves the current map style unchanged.
            if (Element.MapStyle != null && !string.IsNullOrEmpty(Element.MapStyle.UrlString))
            {
                map.SetStyle(Element.MapStyle.UrlString);
            }
        }

        private void OnMapRegionChanged()
        {
            if (Element == null)
            {
                return;
            }

            // An empty VisibleBounds leaves the camera alone; otherwise the camera fits the bounds
            // with zero padding.
            if (!Element.VisibleBounds.IsEmpty())
            {
                map?.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(Element.VisibleBounds.ToLatLngBounds(), 0));
            }
        }

        private void OnAnnotationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Element == null)
            {
                return;
            }

            switch (e.Action)
            {
                // Add and Remove act only on the changed items; Reset deletes every symbol.
                case NotifyCollectionChangedAction.Add:
                    AddAnnotations(e.NewItems.Cast<Annotation>().ToArray());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveAnnotations(e.OldItems.Cast<Annotation>().ToArray());
                    break;
                case NotifyCollectionChangedAction.Reset:
                    RemoveAllAnnotations();
                    break;
                // Replace removes the old items' symbols, then creates new ones. Both steps are
                // posted to the main thread, so the removal runs first.
                case NotifyCollectionChangedAction.Replace:
                    var removals = new List<Annotation>();
                    foreach (Annotation oldItem in e.OldItems)
                    {
                        removals.Add(oldItem);
                    }

                    RemoveAnnotations(removals.ToArray());

                    var adds = new List<Annotation>();
                    foreach (Annotation newItem in e.NewItems)
                    {
                        adds.Add(newItem);
                    }

                    AddAnnotations(adds.ToArray());
                    break;
            }
        }

        /// <summary>
        /// Collects every symbol whose id matches an annotation's NativeHandle and deletes them in
        /// one call. The cost grows with symbols times annotations.
        /// </summary>
        private void RemoveAnnotations(IList<Annotation> annotations)
        {
            if (symbolManager == null)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(new Action(() =>
            {
                var removals = new List<Symbol>();
                // The manager's annotations are a sparse keyed array, so each symbol is read by
                // its key at index i.
                for (var i = 0; i < symbolManager.Annotations.Size(); i++)
                {
                    var symbol = (Symbol) symbolManager.Annotations.Get(symbolManager.Annotations.KeyAt(i));
                    foreach (var annotation in annotations)
                    {
                        if (symbol.Id == annotation.NativeHandle.ToInt64())
                        {
                            removals.Add(symbol);
                            break;
                        }
                    }
                }

                symbolManager.Delete(removals);
            }));
        }

        /// <summary>
        /// Nothing is added for a null or empty list, a missing MapView or a SymbolManager not yet
        /// created, so annotations supplied before the style loads are not drawn by this call.
        /// </summary>
        private void AddAnnotations(IList<Annotation> annotations)
        {
            if ((annotations?.Count ?? 0) == 0 || MapViewControl == null || symbolManager == null)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(new Action(() =>
            {
                if (Element != null)
                {
                    // Each item is cast to SymbolAnnotation; any other Annotation subtype throws
                    // InvalidCastException inside the posted action.
                    foreach (SymbolAnnotation annotation in annotations)
                    {
                        var symbolOptions = new SymbolOptions()
                            .WithLatLng(annotation.Coordinates.ToLatLng())
                            .WithDraggable(false);
                        if (annotation.IconImage != null)
                        {
                            // Each icon id is registered in the current style only once, loading
                            // the drawable resource with that id. Later symbols with the same id
                            // reuse the image.
                            if (map?.Style.GetImage(annotation.IconImage.Id) == null)
                            {
                                if (Context != null)
                                    map?.Style.AddImage(annotation.IconImage.Id,
                                        BitmapUtils.GetBitmapFromDrawable(
                                            ResourceManager.GetDrawable(Context, annotation.IconImage.Id)));
                            }

                            symbolOptions.WithIconImage(annotation.IconImage.Id);
                        }

                        var symbol = symbolManager.Create(symbolOptions) as Symbol;
                        if (symbol != null)
                        {
                            // The native symbol id is stored so that click handling and
                            // RemoveAnnotations can find this annotation again.
                            annotation.NativeHandle = new IntPtr(symbol.Id);
                        }
                    }
                }
            }));
        }

        private void RemoveAllAnnotations()
        {
            if (symbolManager != null)
            {
                Device.BeginInvokeOnMainThread(new Action(() => { symbolManager.DeleteAll(); }));
            }
        }

        public void OnMapReady(MapboxMap mapBox)
        {
            if (Element == null)
            {
                return;
            }

            try
            {
                // map and mapReady must be set first; FocusToLocation and OnMapRegionChanged
                // return early without them.
                map = mapBox;
                mapReady = true;
                OnMapRegionChanged();
                map.UiSettings.RotateGesturesEnabled = Element.RotateEnabled;
                map.UiSettings.TiltGesturesEnabled = Element.PitchEnabled;
                map.UiSettings.AttributionEnabled = false;
                map.UiSettings.LogoEnabled = false;

                // Clears symbols left on the map before the element's own annotations are added
                // through the collection events.
                RemoveAllAnnotations();
                OnMapRegionChanged();
                if (Element.Center != new Naxam.Mapbox.LatLng())
                {
                    FocusToLocation(Element.Center.ToLatLng());
                }

                AddMapEvents();
                SetupFunctions();

                // With no element style, the element adopts the map's current style URL; otherwise
                // the element's style is pushed to the map.
                if (Element.MapStyle == null)
                {
                    if (map.Style != null)
                    {
                        Element.MapStyle = new MapStyle(map.Style.Url);
                    }
                }
                else
                {
                    UpdateMapStyle();
                }

                if (Element.InfoWindowTemplate != null)
                {
                    map.InfoWindowAdapter = new CustomInfoWindowAdapter(Context, Element);
                }

                if (Element.Annotations != null)
                {
                    // Removing before adding keeps a single handler even when OnElementChanged
                    // already attached one.
                    if (Element.Annotations is INotifyCollectionChanged collection)
                    {
                        collection.CollectionChanged -= OnAnnotationsCollectionChanged;
                        collection.CollectionChanged += OnAnnotationsCollectionChanged;
                    }
                }                
            }
            catch (Exception exc)
            {
                // Any setup failure is logged and tracked, and the user sees a generic alert that
                // is not awaited.
                Logger.Current.Error(exc);
                Analytics.Current.TrackException(exc);
                UserDialogs.Instance.AlertAsync("Something went wrong.", "Oops");
            }
        }

        private void AddMapEvents()
        {
            map.InfoWindowClick += InfoWindowClick;
            map.MapClick += MapClicked;
            map.CameraIdle += OnCameraIdle;
            map.CameraMoveStarted += Map_CameraMoveStarted;
            map.CameraMoveCancel += Map_CameraMoveCancel;
            map.CameraMove += Map_CameraMove;
            // These listeners route the native MapView callbacks to this renderer's interface
            // methods.
            fragment.OnDidFinishLoadingStyleListener = this;
            fragment.OnDidFinishRenderingMapListener = this;
            fragment.OnCameraWillChangeListener = this;
            fragment.OnCameraIsChangingListener = this;
            fragment.OnCameraDidChangeListener = this;
        }

        /// <summary>
        /// Each step checks its own object for null, so this can run from Dispose or
        /// OnElementChanged before the map has arrived.
        /// </summary>
        private void RemoveMapEvents()
        {
            if (Element?.Annotations is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged -= OnAnnotationsCollectionChanged;
            }

            if (map != null)
            {
                map.InfoWindowClick -= InfoWindowClick;
                map.MapClick -= MapClicked;
                map.CameraIdle -= OnCameraIdle;
                map.CameraMoveStarted -= Map_CameraMoveStarted;
                map.CameraMoveCancel -= Map_CameraMoveCancel;
                map.CameraMove -= Map_CameraMove;
            }

            if (fragment != null)
            {
                fragment.OnDidFinishLoadingStyleListener = null;
                fragment.OnDidFinishRenderingMapListener = null;
                fragment.OnCameraWillChangeListener = null;
                fragment.OnCameraIsChangingListener = null;
                fragment.OnCameraDidChangeListener = null;
            }
            if (symbolManager != null)
            {
                // Detaches the symbol tap listener, which holds the element it was created with.
                symbolManager.RemoveClickListener(clickListener);
            }
        }

        private void Map_CameraMove(object sender, EventArgs e)
        {
            // Any camera step marks the camera as busy, so ZoomLevel changes are queued instead of
            // applied.
            cameraBusy = true;
        }

        private void Map_CameraMoveCancel(object sender, EventArgs e)
        {
            // A cancelled move clears the busy flag without waiting for OnCameraIdle.
            cameraBusy = false;
        }

        private void Map_CameraMoveStarted(object sender, MapboxMap.CameraMoveStartedEventArgs e)
        {
            if (Element == null)
            {
                return;
            }

            // Only move reason 1, Mapbox's gesture reason, marks the move as a user drag;
            // animations from code leave IsUserDragging unchanged.
            if (e.P0 == 1)
            {
                Element.IsUserDragging = true;
            }

            cameraBusy = true;
        }

        private void OnCameraIdle(object sender, EventArgs e)
        {
            if (Element == null)
            {
                return;
            }

            cameraBusy = false;
            // Remembers where the camera came to rest.
            currentCamera = new LatLng(map.CameraPosition.Target.Latitude, map.CameraPosition.Target.Longitude);
            currentCamera.Longitude = map.CameraPosition.Target.Longitude;
            // Applies a ZoomLevel change that arrived while the camera was moving, then clears the
            // flag so it runs only once.
            if (queuedZoom)
            {
                map.AnimateCamera(CameraUpdateFactory.ZoomTo(Element.ZoomLevel.GetValueOrDefault()));
                queuedZoom = false;
            }

            if (Element.IsUserDragging)
            {
                // A drag ending within 0.05 degrees of LastClubPopulatedPosition in both latitude
                // and longitude is ignored, e.g. last 10.00, 20.00 and camera at 10.03, 20.04.
                // This return leaves IsUserDragging true.
                if (Element.LastClubPopulatedPosition != new Naxam.Mapbox.LatLng() &&
                    Math.Abs(map.CameraPosition.Target.Latitude -
                             Element.LastClubPopulatedPosition.Lat) <= 0.05 &&
                    Math.Abs(map.CameraPosition.Target.Longitude -
                             Element.LastClubPopulatedPosition.Long) <= 0.05)
                {
                    return;
                }

                // Otherwise the element's center follows the camera, the drag ends and
                // RegionDidChangeCommand runs with true.
                Element.Center = new Naxam.Mapbox.LatLng(map.CameraPosition.Target.Latitude,
                    map.CameraPosition.Target.Longitude);
                Element.IsUserDragging = false;
                Element?.RegionDidChangeCommand?.Execute(true);
            }
        }

        private void MapClicked(object o, MapboxMap.MapClickEventArgs args)
        { 
            // Passes both the tapped coordinate and its screen point so the element can do
            // hit-testing in screen space.
            var screenPoint = map.Projection.ToScreenLocation(args.P0);
            var point = new Point(screenPoint.X, screenPoint.Y);
            LatLng latLng = new LatLng(args.P0.Latitude, args.P0.Longitude);
            Element.DidTapOnMapCommand?.Execute(new Tuple<LatLng, Point>(latLng, point));
            // Leaves the click unconsumed so the map's other click handling still runs.
            args.Handled = false;
        }

        private void InfoWindowClick(object s, MapboxMap.InfoWindowClickEventArgs e)
        {
            if (e.P0 != null)
            {
                // Passes the marker id as a string to the callout command.
                Element.DidTapOnCalloutViewCommand?.Execute(e.P0.Id.ToString());
            }
        }

        public void OnDidFinishLoadingStyle()
        {
            if (Element == null || map?.Style == null)
            {
                return;
            }

            var style = Element.MapStyle;
            // The element's style is kept unless the map reports a non-empty URI that differs from
            // it; in that case a style is built from the map's URI.
            if (style == null || (!string.IsNullOrEmpty(map.Style.Uri) &&
                                  !(style.UrlString == map.Style.Uri.ToString())))
            {
                style = new MapStyle(map.Style.Uri);
            }

            // Created on the first style load only, with icon overlap allowed so that symbols at
            // close positions all stay visible.
            if (symbolManager == null)
            {
                symbolManager = new SymbolManager(MapViewControl, map, map.Style);
                symbolManager.IconAllowOverlap = Java.Lang.Boolean.True;
                clickListener = new OnSymbolClickListener(Element);
                symbolManager.AddClickListener(clickListener);
            }

            // The style is written back to the element before DidFinishLoadingStyleCommand runs,
            // so handlers see the same style.
            Element.MapStyle = style;
            Element.DidFinishLoadingStyleCommand?.Execute(style);
        }

        public void OnDidFinishRenderingMap(bool p0)
        {
            if (Element == null || map?.CameraPosition == null)
            {
                return;
            }

            // Copies the rendered camera target into Center, then runs DidFinishRenderingCommand
            // with false.
            Element.Center = new Naxam.Mapbox.LatLng(map.CameraPosition.Target.Latitude,
                map.CameraPosition.Target.Longitude);
            Element.DidFinishRenderingCommand?.Execute(false);
        }

        public void OnCameraWillChange(bool p0)
        {
            if (Element == null || map?.CameraPosition == null)
            {
                return;
            }

            // A camera zoom more than 0.01 away from the element's ZoomLevel means the zoom
            // changed outside the element. ZoomSetManually then makes FocusToLocation keep the
            // camera zoom and queues later ZoomLevel changes.
            var diff = Math.Abs(map.CameraPosition.Zoom - Element.ZoomLevel.GetValueOrDefault());
            if (diff > 0.01)
            {
                Element.ZoomSetManually = true;
            }
        }

        public void OnCameraIsChanging()
        {
            // Native change callbacks keep cameraBusy true during any camera movement, including
            // gestures.
            cameraBusy = true;
        }

        public void OnCameraDidChange(bool p0)
        {
            // Cleared when the native camera change completes, so the next ZoomLevel change can
            // apply at once.
            cameraBusy = false;
        }
    }
}
