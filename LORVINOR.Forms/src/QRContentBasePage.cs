/*
 * Base page for screens that show a QR code. A bound string is stored, and each time the page is
 * about to appear the screen brightness is raised to MaxBrightness and the code is rendered into
 * the image the subclass supplies. Rendering runs on a background task after a short delay, and
 * only the assignment to the image is posted to the main thread. Brightness is restored before the
 * page disappears. Subclasses provide QRImage and may override MaxBrightness and QRSize.
 */
using LORVINOR.Forms.ExtensionMethods;
using LORVINOR.Utilities;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using static LORVINOR.Core.Dependencies;

namespace LORVINOR.Forms
{
    public abstract class QRContentBasePage : ContentPageBase
    {
        #region Attached Bindable Properties
        /// <summary>
        /// The change handler copies only non-null strings into QrCode, so binding null keeps the
        /// previous code; nothing is rendered here, and the new value is drawn the next time the
        /// page appears.
        /// </summary>
        public static readonly BindableProperty BarcodeProperty = BindableProperty.CreateAttached(
            "QrCode",
            typeof(string),
            typeof(QRContentBasePage),
            null,
            BindingMode.OneWay,
            null, (bindable, oldValue, newValue) =>
            {
                if (newValue is string qrCode &&
                    bindable is QRContentBasePage page)
                {
                    page.QrCode = qrCode;
                }
            });
        #endregion

        public abstract Image QRImage { get; }

        #region Public Properties

        public IBrightnessService BrightnessService { get; private set; }

        public virtual float MaxBrightness => 1.0f;
        #endregion

        #region Private fields
        
        /// <summary>
        /// MemberID or URL.
        /// </summary>
        protected string QrCode { get; set; }

        /// <summary>
        /// Override QR code image size to the (available) maximum.
        /// </summary>
        protected virtual (int w, int h) QRSize { get; set; } = (300, 300);
        
        #endregion

        public QRContentBasePage()
        {
            BrightnessService = Core.Dependencies.BrightnessService;
        }

        protected override void BeforeAppearing()
        {
            base.BeforeAppearing();
            // Task.Run keeps the wait and the QR generation off the UI thread; the 0.05 second
            // delay comes first, then brightness is raised before the code is rendered.
            Task.Run(async () =>
                     {
                         await Task.Delay(TimeSpan.FromSeconds(0.05f));
                         BrightnessService.SetBrightness(MaxBrightness);
                         RenderQrCode(QrCode);
                     });
        }

        protected override void BeforeDisappearing()
        {
            base.BeforeDisappearing();
            // Restores the brightness that was changed in BeforeAppearing, so the raised level
            // lasts only while the page is showing.
            BrightnessService.Restore();
        }
        
        protected QRCodeSuffix QRCodeSuffix
        {
            get
            {
                // The suffix passed to the generator depends only on the EnableExtendedMemberId
                // feature flag: Mobile when it is available, None otherwise.
                if (!(Core.Dependencies.FeatureAvailability.EnableExtendedMemberId.IsAvailable))
                    return QRCodeSuffix.None;
                else
                    return QRCodeSuffix.Mobile;
            }
        }
        protected void RenderQrCode(string content)
        {
            // This is called from the background task, so the image source is built there, and
            // only the Source assignment is posted to the main thread.
            ImageSource image = QrGeneratoHelper.GenerateQrCode(Core.Dependencies.BarcodeService, content, QRSize.w, QRSize.h, QRCodeSuffix);
            Device.BeginInvokeOnMainThread(() =>
            {
                // A subclass may return null for QRImage, and in that case the generated image is
                // dropped.
                if (QRImage is object)
                    QRImage.Source = image;
            });
        }
    }
}
