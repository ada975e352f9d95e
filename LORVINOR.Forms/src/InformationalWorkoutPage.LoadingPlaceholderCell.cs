/*
 * Builds a skeleton list cell that stands in for a workout row while real data loads: grey
 * placeholder blocks laid out like text and thumbnails, with a shimmer overlay on top. Every block
 * is a Frame whose look comes from shared application styles, so changing those styles restyles
 * the placeholder without touching this code. The card holds an AbsoluteLayout with three layers
 * added in order: a content grid, a block pinned to the right edge, and the shimmer.
 */
using LORVINOR.Forms.Resources;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class InformationalWorkoutPage : ContentPageBase
    {
        /// <summary>
        /// Each call creates a fresh ViewCell and views, so cells never share views. The cell is
        /// returned typed as object, which matches the Func&lt;object&gt; factory that a
        /// Xamarin.Forms DataTemplate takes.
        /// </summary>
        private object LoadDataTemplate()
        {
            var cell = new ViewCell();
            // The indexer lookup and the cast to Color run on every call, so a missing key or a
            // resource of another type fails here when the cell is created.
            var grid = new ExtendedContentView
            {
                Padding = new Thickness(0),
                Margin  = new Thickness(10, 5, 10, 5),
                BackgroundColor = (Color)Application.Current.Resources["Global-Colors-CardBackground"]
            };

            // Children added later are drawn above earlier ones, so the order of the three layers
            // below decides what overlaps what.
            AbsoluteLayout absoluteLayout = new AbsoluteLayout();

            // Content Grid
            {
                // Content Grid
                {
                    Grid grid2 = new Grid();

                    // With the All flag, the rectangle (0, 0, 1, 1) is read as fractions of the
                    // layout, so the grid always fills the whole card.
                    AbsoluteLayout.SetLayoutFlags(grid2, AbsoluteLayoutFlags.All);
                    AbsoluteLayout.SetLayoutBounds(grid2, new Rectangle(0, 0, 1, 1));

                    // The star column takes whatever width the Auto column leaves over.
                    grid2.ColumnDefinitions.Add(new ColumnDefinition
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    });

                    // Nothing is placed in this column, so as an Auto column it sizes to zero.
                    grid2.ColumnDefinitions.Add(new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    });

                    // Left Side
                    {
                        // This column holds a title bar in row 0 and three thumbnail rows below
                        // it. All four rows are Auto, so each row is as tall as its tallest child.
                        Grid grid3 = new Grid();

                        Grid.SetColumn(grid3, 0);

                        // Rows
                        grid3.RowDefinitions.Add(new RowDefinition
                        {
                            Height = GridLength.Auto
                        });

                        grid3.RowDefinitions.Add(new RowDefinition
                        {
                            Height = GridLength.Auto
                        });

                        grid3.RowDefinitions.Add(new RowDefinition
                        {
                            Height = GridLength.Auto
                        });

                        grid3.RowDefinitions.Add(new RowDefinition
                        {
                            Height = GridLength.Auto
                        });

                        // Title placeholder: a 150 by 20 bar aligned to the start, with no stack
                        // around it.
                        Frame frame = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                            HeightRequest = 20,
                            WidthRequest  = 150,
                            HorizontalOptions = LayoutOptions.Start
                        };
                        Grid.SetRow(frame, 0);

                        grid3.Children.Add(frame);

                        // A thumbnail block sits beside a vertically centred pair of text bars.
                        // For example, this row is 160 tall: the 150 block plus its bottom margin
                        // of 10.
                        var stackLayout = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal
                        };
                        Grid.SetRow(stackLayout, 1);

                        // The right margin of 5 spaces the thumbnail from its text bars, and the
                        // bottom margin of 10 separates this row from the next.
                        Frame frame2 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                            HeightRequest = 150,
                            WidthRequest  = 75,
                            Margin        = new Thickness(0, 0, 5, 10),
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout.Children.Add(frame2);

                        // Centred vertically, so the two short bars sit midway beside the taller
                        // thumbnail.
                        var stackLayout5 = new StackLayout
                        {
                            VerticalOptions = LayoutOptions.Center
                        };

                        Frame frame3 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                            HeightRequest = 20,
                            WidthRequest  = 150,
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout5.Children.Add(frame3);

                        Frame frame4 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                            HeightRequest = 10,
                            WidthRequest  = 75,
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout5.Children.Add(frame4);

                        stackLayout.Children.Add(stackLayout5);

                        grid3.Children.Add(stackLayout);

                        // Second
                        var stackLayout2 = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal
                        };
                        Grid.SetRow(stackLayout2, 2);

                        // Same pattern as the row above, but the thumbnail is only 50 tall, so the
                        // row is 60 including its margin. The differing heights keep the rows from
                        // looking identical.
                        Frame frame5 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                            HeightRequest = 50,
                            WidthRequest  = 75,
                            Margin        = new Thickness(0, 0, 5, 10),
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout2.Children.Add(frame5);

                        var stackLayout6 = new StackLayout
                        {
                            VerticalOptions = LayoutOptions.Center
                        };

                        Frame frame6 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                            HeightRequest = 20,
                            WidthRequest  = 150,
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout6.Children.Add(frame6);

                        Frame frame7 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                            HeightRequest = 10,
                            WidthRequest  = 75,
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout6.Children.Add(frame7);

                        stackLayout2.Children.Add(stackLayout6);

                        grid3.Children.Add(stackLayout2);

                        // Third
                        var stackLayout3 = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal
                        };
                        Grid.SetRow(stackLayout3, 3);

                        // The third thumbnail is 100 tall, making this row 110 with the bottom
                        // margin.
                        Frame frame8 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                            HeightRequest = 100,
                            WidthRequest  = 75,
                            Margin        = new Thickness(0, 0, 5, 10),
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout3.Children.Add(frame8);

                        // StartAndExpand lets this text stack take the spare horizontal width in
                        // the last row. The other rows leave their text stacks at default options.
                        var stackLayout4 = new StackLayout
                        {
                            VerticalOptions   = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.StartAndExpand
                        };

                        Frame frame9 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                            HeightRequest = 20,
                            WidthRequest  = 150,
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout4.Children.Add(frame9);

                        Frame frame10 = new Frame
                        {
                            Style   = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                            HeightRequest = 10,
                            WidthRequest  = 75,
                            HorizontalOptions = LayoutOptions.Start
                        };

                        stackLayout4.Children.Add(frame10);

                        stackLayout3.Children.Add(stackLayout4);

                        grid3.Children.Add(stackLayout3);

                        grid2.Children.Add(grid3);
                    }

                    absoluteLayout.Children.Add(grid2);
                }

                // This block has no size request; its size comes entirely from the proportional
                // bounds set below.
                Frame frame11 = new Frame
                {
                    Style  = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                    Margin = new Thickness(0, 0, 25, 0)
                };


                AbsoluteLayout.SetLayoutFlags(frame11, AbsoluteLayoutFlags.All);
                // With the All flag, width 0.25 and height 1 make the block a quarter of the
                // layout's width and its full height. An X of 1 sets its left edge at (layout
                // width minus block width) times 1. For a 400-wide card, the block is 100 wide and
                // starts at 300, and the right margin of 25 then pulls it in from the edge.
                AbsoluteLayout.SetLayoutBounds(frame11, new Rectangle(1, 1, 0.25, 1));

                absoluteLayout.Children.Add(frame11);
            }
            {
                // Added last, so the shimmer is drawn above the grid and the right-hand block.
                var child = new ShimmerControl();

                AbsoluteLayout.SetLayoutFlags(child, AbsoluteLayoutFlags.All);
                // The shimmer spans the whole layout so its effect passes over every placeholder
                // beneath it.
                AbsoluteLayout.SetLayoutBounds(child, new Rectangle(0, 0, 1, 1));

                absoluteLayout.Children.Add(child);
            }

            // The outer view's margin of 10 by 5 spaces the cards apart in the list; its padding
            // of zero lets the layers reach the card's edges.
            grid.Content = absoluteLayout;
            cell.View    = grid;
            return cell;
        }
    }

}
