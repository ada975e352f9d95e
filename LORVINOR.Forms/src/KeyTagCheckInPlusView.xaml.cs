/*
 * Shows a QR code for a check-in view model's key tag and forwards animation start and stop to a
 * gears view. Binding KeyTag fires the property's change callback, which generates the code and
 * assigns it to the image on the main thread.
 */
using Xamarin.Forms;
using static LORVINOR.Core.Dependencies;
using LORVINOR.Forms.ExtensionMethods;

namespace LORVINOR.Forms
{
    public partial class KeyTagCheckInPlusView
    {
        public static readonly BindableProperty KeyTagProperty = BindableProperty.CreateAttached("keyTag", typeof(string),
            typeof(KeyTagCheckInView), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
            {
                // Only a string value on this view type triggers rendering, so a null key tag
                // leaves the previous image in place.
                if (newValue is string str
                    && bindable is KeyTagCheckInPlusView view)
                {
                    view.RenderQrCode(str);
                }
            });

        /**
         * Initializes a new KeyTagCheckInPlusView
         */
        public KeyTagCheckInPlusView(CheckInViewModel checkInViewModel, ContentPageBase page)
        {
            BindingContext = checkInViewModel;
            InitializeComponent();

            // The binding path KeyTag resolves against the view model set as BindingContext above.
            this.SetBinding(KeyTagProperty, nameof(checkInViewModel.KeyTag));
        }

        public void RenderQrCode(string content)
        {
            // The feature flag picks the suffix passed to the generator.
            var suffix = FeatureAvailability.EnableExtendedMemberId.IsAvailable ? QRCodeSuffix.Plus : QRCodeSuffix.Classic;
            var qrCode = QrGeneratoHelper.GenerateQrCode(BarcodeService, content, 300, 300, suffix);

            // Generation runs on the calling thread, but the image Source is set on the main
            // thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                qrCodeImage.Source = qrCode;
            });
        }

        /// <summary>
        /// starts the animation
        /// </summary>
        public void StartAnimation()
        {
            // Delegates to the gears view; StopAnimation mirrors this.
            AnimatedGearsView.StartAnimation();
        }

        /// <summary>
        /// stops the animation
        /// </summary>
        public void StopAnimation()
        {
            AnimatedGearsView.StopAnimation();
        }
    }
}
