using System;
using SkiaSharp;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Modal page that crops a profile photo to the centered square: "Use photo" hands the cropped
    /// JPEG bytes to onCropped, "Cancel" calls onCancel; either closes the page.
    /// </summary>
    public class CropView : ContentPage
    {
        readonly byte[] _image;
        readonly Action<byte[]> _onCropped;
        readonly Action _onCancel;

        public CropView(byte[] image, Action<byte[]> onCropped, Action onCancel)
        {
            _image = image;
            _onCropped = onCropped;
            _onCancel = onCancel;

            var useButton = new Button { Text = "Use photo", AutomationId = "CropUseButton" };
            useButton.Clicked += async (s, e) =>
            {
                var cropped = CropToSquare(_image);
                await Navigation.PopModalAsync();
                _onCropped?.Invoke(cropped);
            };
            var cancelButton = new Button { Text = "Cancel", AutomationId = "CropCancelButton" };
            cancelButton.Clicked += async (s, e) =>
            {
                await Navigation.PopModalAsync();
                _onCancel?.Invoke();
            };
            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Children =
                {
                    new Image { Source = ImageSource.FromStream(() => new System.IO.MemoryStream(_image ?? new byte[0])), Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.FillAndExpand },
                    useButton,
                    cancelButton
                }
            };
        }

        protected override bool OnBackButtonPressed()
        {
            _onCancel?.Invoke();
            return base.OnBackButtonPressed();
        }

        static byte[] CropToSquare(byte[] image)
        {
            using (var bitmap = image == null ? null : SKBitmap.Decode(image))
            {
                if (bitmap == null)
                    return null;
                var side = Math.Min(bitmap.Width, bitmap.Height);
                var rect = SKRectI.Create((bitmap.Width - side) / 2, (bitmap.Height - side) / 2, side, side);
                using (var square = new SKBitmap())
                {
                    if (!bitmap.ExtractSubset(square, rect))
                        return null;
                    using (var skImage = SKImage.FromBitmap(square))
                    using (var data = skImage.Encode(SKEncodedImageFormat.Jpeg, 90))
                    {
                        return data.ToArray();
                    }
                }
            }
        }
    }
}
