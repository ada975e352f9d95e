/*
 * Shows a photo with two buttons and reports the outcome only when the page disappears. The button
 * handlers never call the callbacks themselves; they just set state and pop the page.
 * OnDisappearing then chooses the callback from DidCrop.
 */
using System;
using SkiaSharp;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Modal page that crops a profile photo (Image). Cropping sets CroppedImage and DidCrop and
    /// closes the page (here "Use photo" keeps the centered square, as JPEG); when the page goes,
    /// onCropped gets the cropped bytes, or onCancel runs if nothing was cropped.
    /// </summary>
    public class CropView : ContentPage
    {
        readonly Action<byte[]> _onCropped;
        readonly Action _onCancel;

        public byte[] Image { get; }

        public byte[] CroppedImage { get; set; }

        public bool DidCrop { get; set; }

        public CropView(byte[] image, Action<byte[]> onCropped, Action onCancel)
        {
            Image = image;
            _onCropped = onCropped;
            _onCancel = onCancel;

            var useButton = new Button { Text = "Use photo", AutomationId = "CropUseButton" };
            useButton.Clicked += async (s, e) =>
            {
                // CropToSquare returns null when the bytes can't be decoded or the subset can't be
                // taken, yet DidCrop is still set, so onCropped then receives null.
                CroppedImage = CropToSquare(Image);
                DidCrop = true;
                await Navigation.PopModalAsync();
            };
            var cancelButton = new Button { Text = "Cancel", AutomationId = "CropCancelButton" };
            cancelButton.Clicked += async (s, e) => await Navigation.PopModalAsync();
            // The image source opens a new stream over the bytes each time it loads; a null Image
            // gives an empty stream instead of an exception.
            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Children =
                {
                    new Image { Source = ImageSource.FromStream(() => new System.IO.MemoryStream(Image ?? new byte[0])), Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.FillAndExpand },
                    useButton,
                    cancelButton
                }
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (DidCrop)
                _onCropped?.Invoke(CroppedImage);
            else
                _onCancel?.Invoke();
        }

        static byte[] CropToSquare(byte[] image)
        {
            using (var bitmap = image == null ? null : SKBitmap.Decode(image))
            {
                if (bitmap == null)
                    return null;
                // Worked example: a 4000×3000 photo gives side 3000 and a rect starting at (500,
                // 0), so equal strips are cut from the left and the right.
                var side = Math.Min(bitmap.Width, bitmap.Height);
                var rect = SKRectI.Create((bitmap.Width - side) / 2, (bitmap.Height - side) / 2, side, side);
                using (var square = new SKBitmap())
                {
                    // When ExtractSubset fails, the result is null rather than the uncropped
                    // photo.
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
