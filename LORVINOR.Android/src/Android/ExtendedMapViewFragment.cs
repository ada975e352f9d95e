/*
 * Keeps one listener per map-view event in a private field and mirrors each assignment onto the
 * fragment's MapView. Each setter unregisters the stored listener, stores the new one, then
 * registers it. The five properties are independent of each other, and each getter returns the
 * value last assigned, whether or not a map view was there to take it.
 */
using Com.Mapbox.Mapboxsdk.Maps;
using Naxam.Controls.Mapbox.Platform.Droid;

namespace LORVINOR.Android
{
    /// <summary>
    /// Map fragment whose map-view listeners are set as properties: setting one replaces the listener
    /// registered before it, and null removes it.
    /// </summary>
    public class ExtendedMapViewFragment : MapViewFragment
    {
        private MapView.IOnDidFinishLoadingStyleListener onDidFinishLoadingStyleListener;
        private MapView.IOnDidFinishRenderingMapListener onDidFinishRenderingMapListener;
        private MapView.IOnCameraWillChangeListener onCameraWillChangeListener;
        private MapView.IOnCameraIsChangingListener onCameraIsChangingListener;
        private MapView.IOnCameraDidChangeListener onCameraDidChangeListener;

        public MapView.IOnDidFinishLoadingStyleListener OnDidFinishLoadingStyleListener
        {
            get => onDidFinishLoadingStyleListener;
            set
            {
                // The old listener is removed before the field is overwritten, because after the
                // assignment its reference is gone. Assigning the same instance twice therefore
                // removes it and adds it again, so it stays registered once.
                if (onDidFinishLoadingStyleListener != null) MapView?.RemoveOnDidFinishLoadingStyleListener(onDidFinishLoadingStyleListener);
                onDidFinishLoadingStyleListener = value;
                // While MapView is null, both the remove and the add are skipped. The field still
                // changes, but no map view gains or loses a listener.
                if (value != null) MapView?.AddOnDidFinishLoadingStyleListener(value);
            }
        }

        public MapView.IOnDidFinishRenderingMapListener OnDidFinishRenderingMapListener
        {
            get => onDidFinishRenderingMapListener;
            set
            {
                // Same order as the style listener: remove the stored listener, store the new
                // value, then add it.
                if (onDidFinishRenderingMapListener != null) MapView?.RemoveOnDidFinishRenderingMapListener(onDidFinishRenderingMapListener);
                onDidFinishRenderingMapListener = value;
                if (value != null) MapView?.AddOnDidFinishRenderingMapListener(value);
            }
        }

        public MapView.IOnCameraWillChangeListener OnCameraWillChangeListener
        {
            get => onCameraWillChangeListener;
            set
            {
                // Same remove, store, add order, so the camera-will-change event never has two
                // listeners from this property.
                if (onCameraWillChangeListener != null) MapView?.RemoveOnCameraWillChangeListener(onCameraWillChangeListener);
                onCameraWillChangeListener = value;
                if (value != null) MapView?.AddOnCameraWillChangeListener(value);
            }
        }

        public MapView.IOnCameraIsChangingListener OnCameraIsChangingListener
        {
            get => onCameraIsChangingListener;
            set
            {
                // Same remove, store, add order as the other listener properties.
                if (onCameraIsChangingListener != null) MapView?.RemoveOnCameraIsChangingListener(onCameraIsChangingListener);
                onCameraIsChangingListener = value;
                if (value != null) MapView?.AddOnCameraIsChangingListener(value);
            }
        }

        public MapView.IOnCameraDidChangeListener OnCameraDidChangeListener
        {
            get => onCameraDidChangeListener;
            set
            {
                // Same order again. Assigning null runs only the removal, and the getter then
                // returns null.
                if (onCameraDidChangeListener != null) MapView?.RemoveOnCameraDidChangeListener(onCameraDidChangeListener);
                onCameraDidChangeListener = value;
                if (value != null) MapView?.AddOnCameraDidChangeListener(value);
            }
        }
    }
}
