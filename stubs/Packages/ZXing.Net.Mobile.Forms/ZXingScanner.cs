// Stands in for ZXing.Net.Mobile.Forms' scanner: ZXingScannerView, ZXingScannerPage (the view under an
// overlay) and ZXingDefaultOverlay. There is no camera here: the host hands a scanned barcode to
// ZXingScannerView.RaiseScanResult, which reports it while the view is scanning and analyzing.
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerView : View
    {
        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);
        public static readonly BindableProperty IsAnalyzingProperty = BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true);

        public event ScanResultDelegate OnScanResult;

        // The formats to report (PossibleFormats); null reports every format.
        public MobileBarcodeScanningOptions Options { get; set; }

        public bool IsScanning
        {
            get => (bool)GetValue(IsScanningProperty);
            set => SetValue(IsScanningProperty, value);
        }

        public bool IsAnalyzing
        {
            get => (bool)GetValue(IsAnalyzingProperty);
            set => SetValue(IsAnalyzingProperty, value);
        }

        public void RaiseScanResult(Result result)
        {
            if (IsScanning && IsAnalyzing && (Options?.PossibleFormats == null || Options.PossibleFormats.Count == 0 || Options.PossibleFormats.Contains(result.BarcodeFormat)))
                OnScanResult?.Invoke(result);
        }
    }

    public class ZXingScannerPage : ContentPage
    {
        readonly ZXingScannerView scannerView = new ZXingScannerView();

        /// <summary>The scanner fills the page with the overlay over it; only the options' PossibleFormats are passed on.</summary>
        public ZXingScannerPage(MobileBarcodeScanningOptions options = null, View customOverlay = null)
        {
            scannerView.OnScanResult += result =>
            {
                if (options?.PossibleFormats == null || options.PossibleFormats.Contains(result.BarcodeFormat))
                    OnScanResult?.Invoke(result);
            };

            var grid = new Grid();
            grid.Children.Add(scannerView);
            if (customOverlay != null)
                grid.Children.Add(customOverlay);
            Content = grid;
        }

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning
        {
            get => scannerView.IsScanning;
            set => scannerView.IsScanning = value;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            scannerView.IsScanning = true;
        }

        protected override void OnDisappearing()
        {
            scannerView.IsScanning = false;
            base.OnDisappearing();
        }
    }

    /// <summary>The text shown over the scanner: TopText at the top.</summary>
    public class ZXingDefaultOverlay : Grid
    {
        public static readonly BindableProperty ShowFlashButtonProperty = BindableProperty.Create(nameof(ShowFlashButton), typeof(bool), typeof(ZXingDefaultOverlay), false);
        public static readonly BindableProperty TopTextProperty = BindableProperty.Create(nameof(TopText), typeof(string), typeof(ZXingDefaultOverlay));

        public ZXingDefaultOverlay()
        {
            var topText = new Label { VerticalOptions = LayoutOptions.Start, HorizontalTextAlignment = TextAlignment.Center };
            topText.SetBinding(Label.TextProperty, nameof(TopText));
            Children.Add(topText);
        }

        public bool ShowFlashButton
        {
            get => (bool)GetValue(ShowFlashButtonProperty);
            set => SetValue(ShowFlashButtonProperty, value);
        }

        public string TopText
        {
            get => (string)GetValue(TopTextProperty);
            set => SetValue(TopTextProperty, value);
        }
    }
}
