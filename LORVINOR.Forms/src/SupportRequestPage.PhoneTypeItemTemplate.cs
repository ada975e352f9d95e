/*
 * Builds the view for one phone type item: a tappable row with a small round indicator, whose
 * background color follows the item's IsSelected value through a converter, and a label showing
 * the phone type. Tapping runs the item's SelectPhoneTypeCommand with the item itself as
 * parameter. Styles, the font and the converter come from FindResource. FindResource searches the
 * elements in parentValues before the application resources, so resources defined on those
 * elements take precedence.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    public partial class SupportRequestPage : ContentPageBase
    {
        private sealed partial class PhoneTypeItemTemplate
        {
            /// <summary>
            /// Elements searched in array order for resources, where the first one holding a key
            /// wins; null means only application resources are searched.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var container = new ExtendedContentView
                {
                    Margin = new Thickness(0, 15, 0, 0),
                    Padding = new Thickness(0)
                };

                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(PhoneTypeViewModel.SelectPhoneTypeCommand));
                // The path "." passes the item's whole binding context, not one of its properties,
                // as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                container.GestureRecognizers.Add(tap);

                var row = new StackLayout
                {
                    Margin = new Thickness(0, 0, 5, 0),
                    VerticalOptions = LayoutOptions.Center,
                    Orientation = StackOrientation.Horizontal
                };

                var radio = new ExtendedContentView
                {
                    HeightRequest = 5,
                    WidthRequest = 5,
                    Padding = new Thickness(10)
                };
                radio.SetValue(ViewStyles.CornerRadiusProperty, 6d);
                // The converter is looked up while the view is built, so a missing key throws here
                // and no view is returned.
                radio.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding(nameof(PhoneTypeViewModel.IsSelected),
                        converter: (IValueConverter)FindResource("RadioSelectionConverter"),
                        converterParameter: "false"));
                row.Children.Add(radio);

                var label = new ExtendedLabel();
                label.SetBinding(Label.TextProperty, nameof(PhoneTypeViewModel.PhoneType));
                label.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
                label.Style = (Style)FindResource("Local-Styles-FormSection");
                label.FontFamily = (string)FindResource("Global-Fonts-FontName-Body");
                label.VerticalOptions = LayoutOptions.Center;
                row.Children.Add(label);

                container.Content = row;
                return container;
            }

            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // Entries that are not VisualElements, or that have no resource
                        // dictionary, are skipped.
                        if (parent is VisualElement provider && provider.Resources != null
                            && provider.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }
                }

                if (Application.Current != null && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }

                // Reached only when neither any parent element nor the application defines the
                // key.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
