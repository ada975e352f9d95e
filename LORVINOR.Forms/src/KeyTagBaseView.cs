/*
 * Abstract base for key tag views. When the bindable KeyTag value changes to a string, the view
 * stores it and renders it as a QR code at KeyTagSize. The code suffix is picked by a feature
 * flag, and the image is then assigned on the main thread. Subclasses supply the target Image and
 * the animation hooks.
 */
using Xamarin.Forms;
using LORVINOR.Core;
using static LORVINOR.Core.Dependencies;
using LORVINOR.Forms.ExtensionMethods;

namespace LORVINOR.Forms
{
    public abstract class KeyTagBaseView : ContentView
    {
        /// <summary>
        /// May be null until the subclass has built its layout. RenderKeyTag checks for null and
        /// skips the assignment.
        /// </summary>
        public abstract Image KeyTagImage { get; }
        public abstract void StartAnimation();
        public abstract void StopAnimation();

        protected string KeyTag { get; set; }

        /// <summary>Binds the property to a path of the binding context.</summary>
        protected void SetBinding(BindableProperty targetProperty, string path) => SetBinding(targetProperty, new Binding(path));

        /// <summary>
        /// Size passed to the QR generator, (300, 300) unless a subclass overrides it.
        /// </summary>
        protected virtual (int width, int height) KeyTagSize { get; set; } = (300, 300);

        public KeyTagBaseView()
        {                
        }

        /// <summary>
        /// With extended member IDs off, the code gets no suffix; with them on, it gets the Mobile
        /// suffix. The flag is read again on every render.
        /// </summary>
        protected QRCodeSuffix KeyTagSuffix
        {
            get
            {
                if (!Dependencies.FeatureAvailability.EnableExtendedMemberId.IsAvailable)
                {
                    return QRCodeSuffix.None;
                }

                return QRCodeSuffix.Mobile;
            }
        }

        public void RenderKeyTag(string content)
        {
            // Generation runs on the calling thread, and only the image assignment is moved to the
            // UI thread.
            var bitmap = QrGeneratoHelper.GenerateQrCode(BarcodeService, content, KeyTagSize.width, KeyTagSize.height, KeyTagSuffix);

            Device.BeginInvokeOnMainThread(() =>
            {
                if (KeyTagImage != null)
                {
                    KeyTagImage.Source = bitmap;
                }
            });
        }

        #region BindableProperties

        /// <summary>
        /// Registered under the name "KeyTag" with a null default and OneWay binding. Only the
        /// property-changed callback is supplied.
        /// </summary>
        public static readonly BindableProperty KeyTagProperty = BindableProperty.CreateAttached(
            nameof(KeyTag),
            typeof(string),
            typeof(KeyTagBaseView),
            default(string),
            BindingMode.OneWay,
            default(BindableProperty.ValidateValueDelegate),
            (bindable, oldValue, newValue) =>
            {
                // Null or non-string values skip rendering, so the image keeps the last QR code
                // drawn.
                if (newValue is string val)
                {
                    if (bindable is KeyTagBaseView view)
                    {
                        view.KeyTag = val;
                        view.RenderKeyTag(val);
                    }
                }
            },
            default(BindableProperty.BindingPropertyChangingDelegate),
            default(BindableProperty.CoerceValueDelegate),
            default(BindableProperty.CreateDefaultValueDelegate)
        );

        #endregion BindableProperties
    }
}
