// Stands in for Naxam.Mapbox.Forms' MapView and MapStyle (namespace Naxam.Controls.Forms). There is no
// map drawn here: the view holds its style, centre, zoom and annotations as bindable properties, reports
// annotation changes through AnnotationsChanged, and, as the phone's map does once it has loaded, runs
// DidFinishRenderingCommand (on the main thread) once it is on a page.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;
using Naxam.Mapbox;
using Naxam.Mapbox.Annotations;
using Xamarin.Forms;

namespace Naxam.Controls.Forms
{
    public class MapStyle
    {
        public static MapStyle LIGHT { get; } = new MapStyle { UrlString = "mapbox://styles/mapbox/light-v9" };

        public MapStyle()
        {
        }

        public MapStyle(string urlString)
        {
            UrlString = urlString;
        }

        public string UrlString { get; set; }
    }

    public class AnnotationChangedEventArgs : EventArgs
    {
        public IEnumerable<Annotation> OldAnnotations { get; set; }
        public IEnumerable<Annotation> NewAnnotations { get; set; }
    }

    public class MapView : View
    {
        public static readonly BindableProperty AnnotationsProperty = BindableProperty.Create(nameof(Annotations), typeof(IEnumerable<Annotation>), typeof(MapView),
            propertyChanged: (b, o, n) => ((MapView)b).OnAnnotationsReplaced((IEnumerable<Annotation>)o, (IEnumerable<Annotation>)n));
        public static readonly BindableProperty CenterProperty = BindableProperty.Create(nameof(Center), typeof(LatLng), typeof(MapView), null, BindingMode.TwoWay);
        public static readonly BindableProperty ZoomLevelProperty = BindableProperty.Create(nameof(ZoomLevel), typeof(double?), typeof(MapView));
        /// <summary>
        /// Pitch, rotation, user location, bounds and style are only stored in this stub, with no
        /// map to apply them to, whereas the real view's renderer passes them to the native map.
        /// </summary>
        public static readonly BindableProperty PitchEnabledProperty = BindableProperty.Create(nameof(PitchEnabled), typeof(bool), typeof(MapView), false);
        public static readonly BindableProperty PitchProperty = BindableProperty.Create(nameof(Pitch), typeof(double), typeof(MapView), 0d);
        public static readonly BindableProperty RotateEnabledProperty = BindableProperty.Create(nameof(RotateEnabled), typeof(bool), typeof(MapView), false);
        public static readonly BindableProperty RotatedDegreeProperty = BindableProperty.Create(nameof(RotatedDegree), typeof(double), typeof(MapView), 0d);
        public static readonly BindableProperty VisibleBoundsProperty = BindableProperty.Create(nameof(VisibleBounds), typeof(LatLngBounds), typeof(MapView), default(LatLngBounds));
        public static readonly BindableProperty MapStyleProperty = BindableProperty.Create(nameof(MapStyle), typeof(MapStyle), typeof(MapView));
        public static readonly BindableProperty ShowUserLocationProperty = BindableProperty.Create(nameof(ShowUserLocation), typeof(bool), typeof(MapView), false);
        public static readonly BindableProperty InfoWindowTemplateProperty = BindableProperty.Create(nameof(InfoWindowTemplate), typeof(DataTemplate), typeof(MapView));
        /// <summary>
        /// These commands are stored but never run here, as nothing reports taps, region changes or
        /// style loading; the real view's renderer runs them on those map events.
        /// </summary>
        public static readonly BindableProperty DidTapOnMarkerCommandProperty = BindableProperty.Create(nameof(DidTapOnMarkerCommand), typeof(ICommand), typeof(MapView));
        public static readonly BindableProperty RegionDidChangeCommandProperty = BindableProperty.Create(nameof(RegionDidChangeCommand), typeof(ICommand), typeof(MapView));
        public static readonly BindableProperty DidTapOnMapCommandProperty = BindableProperty.Create(nameof(DidTapOnMapCommand), typeof(ICommand), typeof(MapView));
        public static readonly BindableProperty DidTapOnCalloutViewCommandProperty = BindableProperty.Create(nameof(DidTapOnCalloutViewCommand), typeof(ICommand), typeof(MapView));
        public static readonly BindableProperty DidFinishLoadingStyleCommandProperty = BindableProperty.Create(nameof(DidFinishLoadingStyleCommand), typeof(ICommand), typeof(MapView));
        public static readonly BindableProperty DidFinishRenderingCommandProperty = BindableProperty.Create(nameof(DidFinishRenderingCommand), typeof(ICommand), typeof(MapView),
            propertyChanged: (b, o, n) => ((MapView)b).FinishRendering());

        bool rendered;

        public event EventHandler<AnnotationChangedEventArgs> AnnotationsChanged;

        public IEnumerable<Annotation> Annotations
        {
            get => (IEnumerable<Annotation>)GetValue(AnnotationsProperty);
            set => SetValue(AnnotationsProperty, value);
        }

        public LatLng Center
        {
            get => (LatLng)GetValue(CenterProperty);
            set => SetValue(CenterProperty, value);
        }

        public double? ZoomLevel
        {
            get => (double?)GetValue(ZoomLevelProperty);
            set => SetValue(ZoomLevelProperty, value);
        }

        public bool PitchEnabled
        {
            get => (bool)GetValue(PitchEnabledProperty);
            set => SetValue(PitchEnabledProperty, value);
        }

        public double Pitch
        {
            get => (double)GetValue(PitchProperty);
            set => SetValue(PitchProperty, value);
        }

        public bool RotateEnabled
        {
            get => (bool)GetValue(RotateEnabledProperty);
            set => SetValue(RotateEnabledProperty, value);
        }

        public double RotatedDegree
        {
            get => (double)GetValue(RotatedDegreeProperty);
            set => SetValue(RotatedDegreeProperty, value);
        }

        /// <summary>The area the map is to show; empty leaves the camera to Center and ZoomLevel.</summary>
        public LatLngBounds VisibleBounds
        {
            get => (LatLngBounds)GetValue(VisibleBoundsProperty);
            set => SetValue(VisibleBoundsProperty, value);
        }

        public MapStyle MapStyle
        {
            get => (MapStyle)GetValue(MapStyleProperty);
            set => SetValue(MapStyleProperty, value);
        }

        public bool ShowUserLocation
        {
            get => (bool)GetValue(ShowUserLocationProperty);
            set => SetValue(ShowUserLocationProperty, value);
        }

        public DataTemplate InfoWindowTemplate
        {
            get => (DataTemplate)GetValue(InfoWindowTemplateProperty);
            set => SetValue(InfoWindowTemplateProperty, value);
        }

        public ICommand DidTapOnMarkerCommand
        {
            get => (ICommand)GetValue(DidTapOnMarkerCommandProperty);
            set => SetValue(DidTapOnMarkerCommandProperty, value);
        }

        public ICommand RegionDidChangeCommand
        {
            get => (ICommand)GetValue(RegionDidChangeCommandProperty);
            set => SetValue(RegionDidChangeCommandProperty, value);
        }

        public ICommand DidTapOnMapCommand
        {
            get => (ICommand)GetValue(DidTapOnMapCommandProperty);
            set => SetValue(DidTapOnMapCommandProperty, value);
        }

        public ICommand DidTapOnCalloutViewCommand
        {
            get => (ICommand)GetValue(DidTapOnCalloutViewCommandProperty);
            set => SetValue(DidTapOnCalloutViewCommandProperty, value);
        }

        public ICommand DidFinishLoadingStyleCommand
        {
            get => (ICommand)GetValue(DidFinishLoadingStyleCommandProperty);
            set => SetValue(DidFinishLoadingStyleCommandProperty, value);
        }

        public ICommand DidFinishRenderingCommand
        {
            get => (ICommand)GetValue(DidFinishRenderingCommandProperty);
            set => SetValue(DidFinishRenderingCommandProperty, value);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            FinishRendering();
        }

        void FinishRendering()
        {
            if (rendered || Parent == null || DidFinishRenderingCommand == null)
                return;

            rendered = true;
            Device.BeginInvokeOnMainThread(() => DidFinishRenderingCommand?.Execute(false));
        }

        void OnAnnotationsReplaced(IEnumerable<Annotation> oldAnnotations, IEnumerable<Annotation> newAnnotations)
        {
            if (oldAnnotations is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnAnnotationsCollectionChanged;
            if (newAnnotations is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnAnnotationsCollectionChanged;
            AnnotationsChanged?.Invoke(this, new AnnotationChangedEventArgs { OldAnnotations = oldAnnotations, NewAnnotations = newAnnotations });
        }

        void OnAnnotationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AnnotationsChanged?.Invoke(this, new AnnotationChangedEventArgs { OldAnnotations = Annotations, NewAnnotations = Annotations });
        }
    }
}
