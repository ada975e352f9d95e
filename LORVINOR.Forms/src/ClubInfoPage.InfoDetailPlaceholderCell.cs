/*
 * Builds a loading-placeholder list cell: a title bar and nine body bars of uneven width, with a
 * shimmer control laid over the whole cell. LoadDataTemplate builds the view tree and gets each
 * bar's style from FindStyle. FindStyle searches the resources of the elements in parentValues in
 * array order, then the application resources.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class ClubInfoPage : ContentPageBase
    {
        private sealed partial class InfoDetailPlaceholderCellTemplate
        {
            /// <summary>
            /// May be null; FindStyle then goes straight to the application resources.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var cell = new ExtendedViewCell();

                var container = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };

                var placeholders = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(10)
                };
                AbsoluteLayout.SetLayoutFlags(placeholders, AbsoluteLayoutFlags.All);
                // Proportional flags with bounds (0,0,1,1) stretch the bar column over the full
                // container; the shimmer uses the same bounds so the two overlap exactly.
                AbsoluteLayout.SetLayoutBounds(placeholders, new Rectangle(0, 0, 1, 1));

                placeholders.Children.Add(new Frame
                {
                    Style = FindStyle("Global-Styles-Placeholder-PrimaryText"),
                    HeightRequest = 25,
                    WidthRequest = 100,
                    Margin = new Thickness(10),
                    HorizontalOptions = LayoutOptions.Start
                });

                // The nine differing widths make the bars look like ragged lines of text.
                foreach (var width in new double[] { 200, 260, 140, 280, 160, 160, 220, 240, 200 })
                {
                    placeholders.Children.Add(new Frame
                    {
                        Style = FindStyle("Local-Styles-Placeholder-InfoDetail"),
                        WidthRequest = width
                    });
                }

                container.Children.Add(placeholders);

                var shimmer = new ShimmerControl();
                AbsoluteLayout.SetLayoutFlags(shimmer, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(shimmer, new Rectangle(0, 0, 1, 1));
                // Added after the bars, so it is drawn on top of them.
                container.Children.Add(shimmer);

                cell.View = container;
                return cell;
            }

            private Style FindStyle(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // The first element that has the key ends the search, even if its value is
                        // not a Style; `as` then yields null.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value as Style;
                    }
                }

                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue as Style;

                // A null style leaves the Frame with its default look.
                return null;
            }
        }
    }
}
