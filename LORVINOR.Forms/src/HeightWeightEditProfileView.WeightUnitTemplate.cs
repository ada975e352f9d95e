/*
 * Builds the item template for a weight unit list: each item is a padded view holding a label that
 * shows the item's unit name, is coloured by its selection state, and sends the item to its select
 * command when tapped.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeightWeightEditProfileView : ContentView
    {
        private DataTemplate CreateWeightUnitTemplate()
        {
            // The factory runs once per item, so each item gets its own view, label and gesture.
            return new DataTemplate(() =>
            {
                var container = new ExtendedContentView
                {
                    Padding = new Thickness(10, 5, 10, 10)
                };

                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectWeightUnitCommand"));
                // Binding "." passes the whole bound item as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                container.GestureRecognizers.Add(tapGesture);

                var unitLabel = new ExtendedLabel();
                unitLabel.SetBinding(Label.TextProperty, new Binding("UnitName"));
                unitLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                unitLabel.Style = (Style)FindResource("Local-Styles-Heading");
                // The converter resource turns the item's IsSelected value into the label's text
                // colour.
                unitLabel.SetBinding(Label.TextColorProperty,
                    new Binding("IsSelected", converter: (IValueConverter)FindResource("UnitSelectionConverter")));
                unitLabel.FontSize = (double)FindResource("Global-Fonts-Size-H4");
                unitLabel.FontFamily = (string)FindResource("Global-Fonts-FontName-Body");
                // A unit named "kg" gets the AutomationId "WeightUnit_kg".
                unitLabel.SetBinding(Element.AutomationIdProperty, new Binding("UnitName", stringFormat: "WeightUnit_{0}"));

                container.Content = unitLabel;
                return container;
            });
        }

    }
}
