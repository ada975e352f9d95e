namespace LORVINOR.Forms {
    using Xamarin.Forms;

    public partial class OfferDetailPage : ContentPageBase {
        private sealed partial class AmenityItemTemplate {
            internal object LoadDataTemplate() {
                var grid = new Grid();
                grid.AutomationId = "Amenity";
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var includedAmenity = new Image();
                includedAmenity.StyleId = "IncludedAmenity";
                includedAmenity.SetBinding(Image.SourceProperty, new Binding(nameof(AmenityViewModel.Check)));
                includedAmenity.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(AmenityViewModel.IncludedAmenity)));
                includedAmenity.WidthRequest = 16d;
                Grid.SetColumn(includedAmenity, 0);
                includedAmenity.AutomationId = "AmenityIncludedCheck";
                grid.Children.Add(includedAmenity);

                var amenityLabel = new ExtendedLabel();
                amenityLabel.SetBinding(Label.TextProperty, new Binding(nameof(AmenityViewModel.AmenityString)));
                amenityLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(AmenityViewModel.TextColor)));
                amenityLabel.SetBinding(VisualElement.OpacityProperty, new Binding(nameof(AmenityViewModel.Opacity)));
                Grid.SetColumn(amenityLabel, 1);
                amenityLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                amenityLabel.SetBinding(Element.AutomationIdProperty, new Binding("IsVisible", stringFormat: "Included{0}AmenityValue", source: includedAmenity));
                grid.Children.Add(amenityLabel);

                return grid;
            }
        }
    }
}
