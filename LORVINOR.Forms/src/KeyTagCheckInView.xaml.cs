/*
 * Shows a check-in view bound to a CheckInViewModel, with a QR code image and an animated gears
 * view. The constructor wires the view's KeyTag property to the model. Callers render the QR code
 * from content and start or stop the animation.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.ExtensionMethods;
using static LORVINOR.Core.Dependencies;
using static LORVINOR.Core.Constants;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeyTagCheckInView : ContentView
    {
        public KeyTagCheckInView(CheckInViewModel checkInViewModel, ContentPageBase page)
        {
            // The binding context is set before InitializeComponent so the XAML bindings resolve
            // against the view model as they are created.
            BindingContext = checkInViewModel;
            InitializeComponent();
            this.SetBinding(KeyTagProperty, nameof(checkInViewModel.KeyTag));
        }

        public void RenderQrCode(string content)
        {
            // The feature flag is read on every call, so codes rendered after it changes get the
            // other suffix.
            var suffix = FeatureAvailability.EnableExtendedMemberId.IsAvailable ? QRCodeSuffix.Large : QRCodeSuffix.Random;
            var source = QrGeneratoHelper.GenerateQrCode(BarcodeService, content, 300, 300, suffix);

            // Generation runs on the calling thread, and only the Source assignment is posted to
            // the main thread, where UI elements must be updated.
            Device.BeginInvokeOnMainThread(() => qrCodeImage.Source = source);
        }

        public void StartAnimation()
        {
            AnimatedGearsView.StartAnimation();
        }

        public void StopAnimation()
        {
            AnimatedGearsView.StopAnimation();
        }

        /// <summary>
        /// One perk row, as KeyTagCheckInView.xaml lays it out: a check mark and the perk's text.
        /// </summary>
        object LoadAmenityTemplate()
        {
            var text = new ExtendedLabel { TextColor = (Color)Application.Current.Resources["Global-Colors-PFWhite"], TextCase = ExtendedLabel.Casing.None };
            // The "." path binds the label to the item itself, so each item is shown as its own
            // text.
            text.SetBinding(Label.TextProperty, ".");
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { new Image { Source = "check.png", Margin = new Thickness(0, 0, 5, 0) }, text }
            };
        }
    }
}
