/*
 * Builds the row template for amenity items: each bound item shows as a horizontal row with a
 * check image followed by a label displaying the item in themed text colour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace LORVINOR.Forms
{
	public partial class ClassicKeytagView : KeyTagBaseView
	{
        /// <summary>
        /// The expression body returns a fresh DataTemplate on every read of the property.
        /// </summary>
        private DataTemplate AmenityItemTemplate => new DataTemplate(() =>
        {
            var checkImage = new Image
            {
                Margin = new Thickness(0, 0, 5, 0)
            };
            // The markup extension is resolved in code, so ProvideValue is called directly with no
            // service provider.
            checkImage.Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "check.png" }).ProvideValue(null);

            var amenityLabel = new ExtendedLabel();
            // The path "." binds to the whole binding context, the item itself, rather than one of
            // its properties.
            amenityLabel.SetBinding(Label.TextProperty, ".");
            amenityLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            // A dynamic resource keeps the colour in step if the resource is replaced at run time.
            amenityLabel.SetDynamicResource(Label.TextColorProperty, "Global-Colors-PFWhite");

            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    checkImage,
                    amenityLabel
                }
            };
        });
    }
}
