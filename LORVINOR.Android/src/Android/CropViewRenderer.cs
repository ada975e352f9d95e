/*
 * Android renderer for CropView pages: it decodes the page's image bytes into a bitmap and shows
 * it in a square-locked crop control inside a 500×500 scroll view, with a row of four buttons
 * below. The results go back through the page itself. Done writes PNG bytes to CroppedImage, sets
 * DidCrop and pops the modal. Cancel only pops the modal. The page's Content is replaced by this
 * layout each time a CropView element is attached.
 */
using System.IO;
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using LORVINOR.Forms;
using Color = Xamarin.Forms.Color;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;

namespace LORVINOR.Android
{
    public class CropViewRenderer : PageRenderer
    {
        public CropViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            // Only CropView pages get the crop UI; any other page keeps the base rendering.
            var cropPage = Element as CropView;

            if (cropPage != null)
            {
                // -1 for both dimensions is Android's MATCH_PARENT, so the crop control fills its
                // container.
                var cropView = new Com.Theartofdev.Edmodo.Cropper.CropImageView(Context)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(-1,-1)
                };

                // The whole Image array is decoded, so Image must be set before the element is
                // rendered.
                Bitmap cropBitmap = BitmapFactory.DecodeByteArray(cropPage.Image, 0, cropPage.Image.Length);

                cropView.SetImageBitmap(cropBitmap);
                // A 1:1 ratio keeps the crop rectangle square.
                cropView.SetAspectRatio(1, 1);


                // ToView wraps the native control so it can sit inside the Forms layout.
                ScrollView scrollAbleCropView = new ScrollView()
                {
                    Content = cropView.ToView()
                };

                scrollAbleCropView.HeightRequest = 500;
                scrollAbleCropView.WidthRequest = 500;
                var stackLayout = new StackLayout();

                stackLayout.Children.Add(scrollAbleCropView);

                Grid useContent = new Grid();

                Button rotateImage = new Button
                {
                    Image = "rotate.png"
                };

                rotateImage.Clicked += (sender, ex) =>
                {
                    cropView.RotateImage(90);
                };

                Button resetImage = new Button
                {
                    Image = "reload.png"
                };

                resetImage.Clicked += (sender, ex) =>
                {
                    cropView.ResetCropRect();
                };

                Button confirm = new Button
                {
                    Text = "Done",
                    TextColor = Color.Goldenrod
                };

                confirm.Clicked += (sender, ex) =>
                {
                    // Makes the button row ignore touches so no button can fire again while the
                    // crop is being saved and the page closes.
                    useContent.InputTransparent = true;
                    Bitmap cropped = cropView.CroppedImage;

                    using(var memoryStream = new MemoryStream())
                    {
                        // PNG is lossless, so Android ignores the quality value of 100 for this
                        // format.
                        cropped.Compress(Bitmap.CompressFormat.Png, 100, memoryStream);
                        cropPage.CroppedImage = memoryStream.ToArray();
                    }

                    // The flag is set only after CroppedImage holds the bytes, so a reader that
                    // sees DidCrop true also finds the image.
                    cropPage.DidCrop = true;

                    // The pop is not awaited, so the handler returns before the modal has closed.
                    cropPage.Navigation.PopModalAsync();
                };

                Button cancel = new Button
                {
                    Text = "Cancel",
                    TextColor = Color.RoyalBlue
                };

                cancel.Clicked += (sender, ex) =>
                {
                    // Cancel leaves CroppedImage and DidCrop unchanged.
                    cropPage.Navigation.PopModalAsync();
                };

                // Star weights 3:2:2:3 split the width into tenths, so Cancel and Done each get
                // 3/10 and each icon button gets 2/10.
                useContent.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(3, GridUnitType.Star)
                });
                useContent.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(2, GridUnitType.Star)
                });
                useContent.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(2, GridUnitType.Star)
                });
                useContent.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(3, GridUnitType.Star)
                });

                // Left to right, the row is Cancel, rotate, reset and Done.
                useContent.Children.Add(cancel,0,0);
                useContent.Children.Add(rotateImage,1,0);
                useContent.Children.Add(resetImage,2,0);
                useContent.Children.Add(confirm,3,0);

                stackLayout.Children.Add(useContent);

                cropPage.Content = stackLayout;

            }
        }
    }
}
