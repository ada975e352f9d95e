// Stands in for FFImageLoading.Forms' CachedImage: a Xamarin.Forms Image (its Source, Aspect...) with
// the caching and downsampling options LORVINOR sets held as bindable properties. No phone renderer
// loads images here, so nothing raises Success.
using System;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty DownsampleHeightProperty = BindableProperty.Create(nameof(DownsampleHeight), typeof(double), typeof(CachedImage), 0d);
        public static readonly BindableProperty DownsampleToViewSizeProperty = BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);
        /// <summary>
        /// Both placeholders are kept but never shown here, whereas FFImageLoading displays them
        /// while an image loads or after it fails.
        /// </summary>
        public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));
        public static readonly BindableProperty LoadingPlaceholderProperty = BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));
        public static readonly BindableProperty RetryCountProperty = BindableProperty.Create(nameof(RetryCount), typeof(int), typeof(CachedImage), 3);
        public static readonly BindableProperty CacheTypeProperty = BindableProperty.Create(nameof(CacheType), typeof(CacheType), typeof(CachedImage), CacheType.All);
        public static readonly BindableProperty LoadingPriorityProperty = BindableProperty.Create(nameof(LoadingPriority), typeof(LoadingPriority), typeof(CachedImage), LoadingPriority.Normal);
        /// <summary>
        /// This command and ErrorCommand are never run here because no image loads, whereas
        /// FFImageLoading runs them after a load succeeds or fails.
        /// </summary>
        public static readonly BindableProperty SuccessCommandProperty = BindableProperty.Create(nameof(SuccessCommand), typeof(System.Windows.Input.ICommand), typeof(CachedImage));
        public static readonly BindableProperty ErrorCommandProperty = BindableProperty.Create(nameof(ErrorCommand), typeof(System.Windows.Input.ICommand), typeof(CachedImage));

        public double DownsampleHeight
        {
            get => (double)GetValue(DownsampleHeightProperty);
            set => SetValue(DownsampleHeightProperty, value);
        }

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        public ImageSource ErrorPlaceholder
        {
            get => (ImageSource)GetValue(ErrorPlaceholderProperty);
            set => SetValue(ErrorPlaceholderProperty, value);
        }

        public ImageSource LoadingPlaceholder
        {
            get => (ImageSource)GetValue(LoadingPlaceholderProperty);
            set => SetValue(LoadingPlaceholderProperty, value);
        }

        public int RetryCount
        {
            get => (int)GetValue(RetryCountProperty);
            set => SetValue(RetryCountProperty, value);
        }

        public CacheType CacheType
        {
            get => (CacheType)GetValue(CacheTypeProperty);
            set => SetValue(CacheTypeProperty, value);
        }

        public LoadingPriority LoadingPriority
        {
            get => (LoadingPriority)GetValue(LoadingPriorityProperty);
            set => SetValue(LoadingPriorityProperty, value);
        }

        public System.Windows.Input.ICommand SuccessCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(SuccessCommandProperty);
            set => SetValue(SuccessCommandProperty, value);
        }

        public System.Windows.Input.ICommand ErrorCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(ErrorCommandProperty);
            set => SetValue(ErrorCommandProperty, value);
        }

        public event EventHandler<CachedImageEvents.SuccessEventArgs> Success;
    }

    public static class CachedImageEvents
    {
        public class SuccessEventArgs : EventArgs
        {
            /// <summary>
            /// Never set in this stub, so it is always null, whereas FFImageLoading fills it with
            /// the details of the loaded image.
            /// </summary>
            public ImageInformation ImageInformation { get; }
        }
    }
}
