/*
 * Builds the data template for a grouped entry of the left side menu and resolves its colours.
 * Each entry gets a full-width transparent header that runs the page's expand command, a stack of
 * sub-items beneath it, a loading spinner over that stack, and a rotated marker spanning both
 * rows. Colours come from GetColorResource, which looks in the page's resources before the
 * application's.
 */
using LORVINOR.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeftSideMenu : ContentPageBase
    {
        private DataTemplate CreateGroupedMenuItemTemplate()
        {
            // The factory lambda runs once per item the template is applied to, so every element
            // below is created fresh for each entry.
            return new DataTemplate(() =>
            {
                var menuItem = new LeftSideMenuItem
                {
                    TabIndex = 1
                };

                // Each entry gets its own name scope so that names like "InnerStack" can be
                // registered again for every entry without clashing.
                var nameScope = new NameScope();
                NameScope.SetNameScope(menuItem, nameScope);

                var tapGesture = new TapGestureRecognizer();
                // The source is the page itself, so the command is read from the page's binding
                // context, not from the item's.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ExpandSubMenuCommand", source: this));
                // The path "." passes the item's own binding context, the group being tapped, to
                // the command.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var headerBoxView = new BoxView
                {
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    TabIndex = 2
                };
                // Spanning all three columns of row 0 lets a tap anywhere across the header reach
                // the gesture recognizer.
                Grid.SetColumn(headerBoxView, 0);
                Grid.SetColumnSpan(headerBoxView, 3);
                Grid.SetRow(headerBoxView, 0);
                headerBoxView.GestureRecognizers.Add(tapGesture);
                menuItem.Children.Add(headerBoxView);

                var innerStack = new StackLayout
                {
                    StyleId = "InnerStack",
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Vertical,
                    Padding = new Thickness(0, 10, 0, 9),
                    Spacing = 0,
                    BackgroundColor = GetColorResource("Global-Colors-PFWhite")
                };
                ((INameScope)nameScope).RegisterName("InnerStack", innerStack);
                Grid.SetRow(innerStack, 1);
                Grid.SetColumn(innerStack, 0);
                Grid.SetColumnSpan(innerStack, 3);
                innerStack.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("MenuItems"));
                // Each sub-item of the group's MenuItems is built with the sub-menu template.
                BindableLayout.SetItemTemplate(innerStack, CreateSubMenuItemTemplate());
                menuItem.Children.Add(innerStack);

                var spinnerView = new LoadingSpinnerView
                {
                    StyleId = "SpinnerView"
                };
                ((INameScope)nameScope).RegisterName("SpinnerView", spinnerView);
                // The spinner's own loading state is fixed to true, so whether it shows depends
                // only on the IsVisible binding below.
                spinnerView.SetValue(LoadingSpinnerView.IsLoadingProperty, true);
                // It takes the same cell as the inner stack and is added after it, so it covers
                // the sub-items at half opacity while loading.
                Grid.SetRow(spinnerView, 1);
                Grid.SetColumn(spinnerView, 0);
                Grid.SetColumnSpan(spinnerView, 3);
                spinnerView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));
                spinnerView.BackgroundColor = Color.White;
                spinnerView.SpinnerColor = GetColorResource("Global-Colors-PFPurple");
                spinnerView.Opacity = 0.5;
                spinnerView.AutomationId = "MenuItemsLoading";
                menuItem.Children.Add(spinnerView);

                var decorationBoxView = new BoxView
                {
                    StyleId = "DecorationBoxView",
                    BackgroundColor = GetColorResource("Global-Colors-PFPurple"),
                    WidthRequest = 10,
                    HeightRequest = 16,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0, 35, 0, 0),
                    Rotation = 45
                };
                ((INameScope)nameScope).RegisterName("DecorationBoxView", decorationBoxView);
                Grid.SetColumn(decorationBoxView, 0);
                Grid.SetRow(decorationBoxView, 0);
                // Spanning rows 0 and 1, with a 35-unit top margin and a 45-degree turn, the
                // marker sits across the header and the sub-items.
                Grid.SetRowSpan(decorationBoxView, 2);
                decorationBoxView.SetBinding(VisualElement.OpacityProperty, new Binding("DecorationBoxViewOpacity"));
                menuItem.Children.Add(decorationBoxView);

                return menuItem;
            });
        }

        private Color GetColorResource(string key)
        {
            // A key found in the page's own resources takes precedence over the application-wide
            // value.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (Color)value;
            }

            // A value that is not a Color makes either cast throw InvalidCastException.
            return (Color)Application.Current.Resources[key];
        }
    }
}
