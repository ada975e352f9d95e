/*
 * Builds the row template for a list of amenity strings: each row is a grid with a 16-wide check
 * image beside a label showing the item. FindResource supplies the label's color, checking the
 * page's resources before the application's.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class UpgradeMembershipPage : ContentPageBase
    {
        private DataTemplate CreateAmenityTemplate()
        {
            // The factory runs for each row created, so every row gets its own grid and views.
            return new DataTemplate(() =>
            {
                var grid = new Grid { HorizontalOptions = LayoutOptions.Fill };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var check = new Image
                {
                    WidthRequest = 16,
                    HorizontalOptions = LayoutOptions.Center
                };
                check.Source = (ImageSource)new ImageResourceExtension { Source = "check.png" }.ProvideValue(null);
                Grid.SetColumn(check, 0);
                grid.Children.Add(check);

                var amenity = new ExtendedLabel();
                // The path "." binds to the item itself, so each string in the source becomes the
                // label's text.
                amenity.SetBinding(Label.TextProperty, ".");
                Grid.SetColumn(amenity, 1);
                // The color is read once when the row is built, so later changes to this resource
                // do not reach rows that already exist.
                amenity.TextColor = (Color)FindResource("Global-Colors-TextDark-Black");
                amenity.HorizontalOptions = LayoutOptions.Start;
                amenity.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                grid.Children.Add(amenity);

                return grid;
            });
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // This is reached when the page has no resources or lacks the key, so the key must be
            // defined in the application's resources.
            return Application.Current.Resources[key];
        }
    }
}
