/*
 * Builds the item template for a height-unit list: each item is a padded view holding a label
 * bound to the unit's name, coloured by its IsSelected value, and a tap runs
 * SelectHeightUnitCommand with the item as parameter. Styling values come from FindResource, which
 * searches this view's resources, then its ancestors', then the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class HeightWeightEditProfileView: ContentView
    {
        private DataTemplate CreateHeightUnitTemplate()
        {
            return new DataTemplate(() =>
            {
                var unitView = new ExtendedContentView
                {
                    Padding = new Thickness(10, 5, 10, 10)
                };

                var tapGesture = new TapGestureRecognizer();
                // With no explicit source, the command is resolved on each item's binding context.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "SelectHeightUnitCommand");
                // Passes the item's own binding context, the unit, to the command.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                unitView.GestureRecognizers.Add(tapGesture);

                var unitLabel = new ExtendedLabel();
                unitLabel.SetBinding(Label.TextProperty, "UnitName");
                unitLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                unitLabel.Style = (Style)FindResource("Local-Styles-Heading");
                unitLabel.SetBinding(Label.TextColorProperty, new Binding("IsSelected", converter: (IValueConverter)FindResource("UnitSelectionConverter")));
                // The cast needs this key to resolve to a double.
                unitLabel.FontSize = (double)FindResource("Global-Fonts-Size-H4");
                unitLabel.FontFamily = (string)FindResource("Global-Fonts-FontName-Body");
                // A unit named "cm" gets the AutomationId "HeightUnit_cm".
                unitLabel.SetBinding(Element.AutomationIdProperty, new Binding("UnitName", stringFormat: "HeightUnit_{0}"));

                unitView.Content = unitLabel;
                return unitView;
            });
        }

        private object FindResource(string key)
        {
            Element element = this;
            // The nearest element defining the key wins.
            while (element != null)
            {
                if (element is VisualElement visualElement && visualElement.Resources != null && visualElement.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
                element = element.Parent;
            }

            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
            {
                return applicationValue;
            }

            // A missing key yields null.
            return null;
        }
    }
}
