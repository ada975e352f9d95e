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

        public string UrlString { get; set; }
    }

    public class AnnotationChangedEventArgs : EventArgs
    {
    }

    public class MapView : View
    {
        public static readonly BindableProperty AnnotationsProperty = BindableProperty.Create(nameof(Annotations), typeof(IEnumerable<Annotation>), typeof(MapView),
            propertyChanged: (b, o, n) => ((MapView)b).OnAnnotationsReplaced((IEnumerable<Annotation>)o, (IEnumerable<Annotation>)n));
        public static readonly BindableProperty CenterProperty = BindableProperty.Create(nameof(Center), typeof(LatLng), typeof(MapView), null, BindingMode.TwoWay);
        public static readonly BindableProperty ZoomLevelProperty = BindableProperty.Create(nameof(ZoomLevel), typeof(double), typeof(MapView), 0d);
        public static readonly BindableProperty MapStyleProperty = BindableProperty.Create(nameof(MapStyle), typeof(MapStyle), typeof(MapView));
        public static readonly BindableProperty ShowUserLocationProperty = BindableProperty.Create(nameof(ShowUserLocation), typeof(bool), typeof(MapView), false);
        public static readonly BindableProperty InfoWindowTemplateProperty = BindableProperty.Create(nameof(InfoWindowTemplate), typeof(DataTemplate), typeof(MapView));
        public static readonly BindableProperty DidTapOnMarkerCommandProperty = BindableProperty.Create(nameof(DidTapOnMarkerCommand), typeof(ICommand), typeof(MapView));
        public static readonly BindableProperty RegionDidChangeCommandProperty = BindableProperty.Create(nameof(RegionDidChangeCommand), typeof(ICommand), typeof(MapView));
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

        public double ZoomLevel
        {
            get => (double)GetValue(ZoomLevelProperty);
            set => SetValue(ZoomLevelProperty, value);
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
            AnnotationsChanged?.Invoke(this, new AnnotationChangedEventArgs());
        }

        void OnAnnotationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AnnotationsChanged?.Invoke(this, new AnnotationChangedEventArgs());
        }
    }
}
