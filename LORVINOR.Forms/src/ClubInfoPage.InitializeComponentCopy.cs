/*
 * Builds the club info page in code instead of XAML: it reads shared colours and styles from the
 * application resources, registers two page-local styles, and makes a ListView the page content.
 * The list header and the offer rows are not set directly; two stateful behaviors bound to
 * view-model state properties pick a template per state. Here every header state uses
 * CreateHeaderContent and every offer state uses CreateOfferCell. The page's binding context has
 * to expose AppearingCommand, PageColor, ClubDetailsHeaderState, Offers and OffersListState for
 * these bindings to resolve.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class ClubInfoPage : ContentPageBase
    {
        private void InitializeComponent ()
        {
            // The unboxing cast requires the application resource under this key to hold a Color;
            // any other value makes it throw.
            this.BackgroundColor = (Color)Application.Current.Resources["Global-Colors-Background-Light"];
            // Binds the base page's appearing command to the view model, so the command comes from
            // the binding context rather than the page.
            this.SetBinding (ContentPageBase.AppearingCommandProperty, "AppearingCommand");
            this.SetValue (BottomNavPage.HideBottomBarProperty, (object)true);

            Style SubText_Label = new Style (typeof (ExtendedLabel)) {
                Setters = {
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize (NamedSize.Medium, typeof (ExtendedLabel)) },
                }
            };
            // ResourceDictionary.Add throws when the key is already present, so this method may
            // run only once per page instance.
            this.Resources.Add ("Local-Styles-Label-SubText", SubText_Label);

            // The base style is fetched by key and cast to Style, so that global resource must
            // exist and be a Style; the three setters added next are layered on top of it.
            Style InfoDetail_Frame = new Style (typeof (Frame)) {
                BasedOn = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
            };
            InfoDetail_Frame.Setters.Add (new Setter { Property = VisualElement.HeightRequestProperty, Value = 20d });
            InfoDetail_Frame.Setters.Add (new Setter { Property = View.MarginProperty, Value = new Thickness (10d, 2d) });
            InfoDetail_Frame.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            this.Resources.Add ("Local-Styles-Placeholder-InfoDetail", InfoDetail_Frame);

            Main = new ListView ();
            // A right margin of -1 lets the list extend one unit past the page's right edge.
            Main.SetValue (View.MarginProperty, new Thickness (0.0, 0.0, -1.0, 0.0));
            // Uneven rows let each ViewCell take its own height, here the 200-unit carousel plus
            // margins, instead of a fixed row height.
            Main.SetValue (ListView.HasUnevenRowsProperty, (object)true);
            // The list background follows the bound PageColor, while the page itself keeps the
            // fixed resource colour set above.
            Main.SetBinding (VisualElement.BackgroundColorProperty, "PageColor");

            var headerView = new ContentView ();
            headerView.SetValue (View.MarginProperty, new Thickness (0.0, 0.0, -1.0, 0.0));
            var headerStateBehavior = new StatefulContentViewBehavior ();
            headerStateBehavior.SetBinding (StatefulContentViewBehavior.StateProperty, "ClubDetailsHeaderState");
            // ControlTemplate calls the factory each time it is applied, so every state change
            // builds a fresh header tree. Default and loading share the factory and therefore look
            // the same.
            headerStateBehavior.SetValue (StatefulContentViewBehavior.DefaultTemplateProperty, new ControlTemplate (CreateHeaderContent));
            headerStateBehavior.SetValue (StatefulContentViewBehavior.LoadingTemplateProperty, new ControlTemplate (CreateHeaderContent));
            headerView.Behaviors.Add (headerStateBehavior);
            // The header is the ContentView, and its behavior swaps the content in and out as
            // ClubDetailsHeaderState changes.
            Main.SetValue (ListView.HeaderProperty, headerView);

            var offersBehavior = new StatefulListViewBehavior ();
            offersBehavior.SetBinding (StatefulListViewBehavior.DefaultItemsSourceProperty, "Offers");
            offersBehavior.SetBinding (StatefulListViewBehavior.StateProperty, "OffersListState");
            // Selection is turned off, so tapping an offer row does not highlight or select it.
            offersBehavior.SetValue (StatefulListViewBehavior.DefaultSelectionModeProperty, ListViewSelectionMode.None);
            offersBehavior.SetValue (StatefulListViewBehavior.DefaultTemplateProperty, new DataTemplate (CreateOfferCell));
            offersBehavior.SetValue (StatefulListViewBehavior.LoadingTemplateProperty, new DataTemplate (CreateOfferCell));
            // Default, loading and empty states all use one cell factory, so an empty or loading
            // list shows the same cell layout as a loaded one.
            offersBehavior.SetValue (StatefulListViewBehavior.EmptyTemplateProperty, new DataTemplate (CreateOfferCell));
            Main.Behaviors.Add (offersBehavior);

            // Main becomes the page content only after its header and behavior are attached.
            this.SetValue (ContentPage.ContentProperty, Main);

            // Local function used as the header template factory. It stacks an image and a grid in
            // an AbsoluteLayout, with the grid drawn over the image because it is added later.
            View CreateHeaderContent ()
            {
                // This image has no source. It shows only its background colour behind the grid.
                var headerImage = new Image { Aspect = Aspect.AspectFill, BackgroundColor = Color.FromHex ("#D9DBDC") };
                // Two rows, a star row and a 40-unit row, 25 apart. Three columns: 15 units, star,
                // 15 units. The outer columns act as side gutters for the first frame.
                var headerGrid = new Grid {
                    RowSpacing = 25,
                    RowDefinitions = {
                        new RowDefinition { Height = new GridLength (1, GridUnitType.Star) },
                        new RowDefinition { Height = new GridLength (40.0, GridUnitType.Absolute) },
                    },
                    ColumnSpacing = 5,
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = new GridLength (15.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength (15.0, GridUnitType.Absolute) },
                    },
                    Children = {
                        { new ExtendedFrame {
                            // The card sits in column 1, row 0. Clipping to bounds with zero
                            // padding keeps the inner stack within the frame.
                            HasShadow = false,
                            IsClippedToBounds = true,
                            HeightRequest = 300.0,
                            HorizontalOptions = LayoutOptions.Fill,
                            BackgroundColor = Color.FromHex ("#FFFFFFE0"),
                            Padding = new Thickness (0),
                            Margin = new Thickness (0.0, 10.0, 0.0, 10.0),
                            Content = new StackLayout {
                                Children = {
                                    new Grid {
                                        // A 25-unit coloured strip with no children, drawn across
                                        // the top of the card.
                                        HeightRequest = 25.0,
                                        VerticalOptions = LayoutOptions.Start,
                                        BackgroundColor = Color.FromHex ("#BB86FC"),
                                        ColumnSpacing = 5,
                                        ColumnDefinitions = {
                                            new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                                        },
                                    },
                                    new Grid {
                                        Padding = new Thickness (5, 5, 5, 5),
                                        ColumnSpacing = 5,
                                        ColumnDefinitions = {
                                            new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                                        },
                                        Children = {
                                            { new ExtendedLabel {
                                                // Label at column 0, row 0 of the inner
                                                // single-column grid, filling its width between the
                                                // 5-unit paddings.
                                                Text = "VERHANDELN",
                                                TextColor = Color.FromHex ("#333333"),
                                                HeightRequest = 20.0,
                                                Margin = new Thickness (0.0, 5.0, 0.0, 5.0),
                                                HorizontalOptions = LayoutOptions.Fill,
                                                BackgroundColor = Color.FromHex ("#22333333"),
                                            }, 0, 0 },
                                        },
                                    },
                                }
                            }
                        }, 1, 0 },
                        { new ExtendedFrame {
                            // Added with left 0, right 3, top 1, bottom 2, so it spans all three
                            // columns of row 1 only. The corner radius of 125 is half the 250
                            // height request.
                            HasShadow = false,
                            HeightRequest = 250.0,
                            CornerRadius = 125,
                            HorizontalOptions = LayoutOptions.Center,
                            Padding = new Thickness (10),
                            BorderColor = Color.FromHex ("#CCCCCC"),
                            Margin = new Thickness (0.0, 30.0, 0.0, 10.0),
                            Content = new Image {
                                Aspect = Aspect.AspectFit,
                                Source = "https://picsum.photos/200/300",
                            },
                        }, 0, 3, 1, 2 },
                    },
                };

                // Only the position is proportional. An x of 0.5 centres the image horizontally
                // and a y of 0 pins it to the top, while the width and height values are read as
                // absolute units.
                AbsoluteLayout.SetLayoutBounds (headerImage, new Rectangle (0.5, 0.0, 1.0, 1.0));
                AbsoluteLayout.SetLayoutFlags (headerImage, AbsoluteLayoutFlags.PositionProportional);
                // Width and height are proportional, so 1.0 makes the grid as wide and tall as the
                // layout. Its x of 0 and y of 0.6 are absolute offsets in units.
                AbsoluteLayout.SetLayoutBounds (headerGrid, new Rectangle (0.0, 0.6, 1.0, 1.0));
                AbsoluteLayout.SetLayoutFlags (headerGrid, AbsoluteLayoutFlags.WidthProportional | AbsoluteLayoutFlags.HeightProportional);

                return new AbsoluteLayout { Children = { headerImage, headerGrid } };
            }

            // Local function used as the DataTemplate factory for offer rows. It returns a fresh
            // ViewCell each time, so every row owns its own carousel.
            ViewCell CreateOfferCell ()
            {
                // The carousel's items are a fixed list of ten strings made inside the cell, so
                // its content does not depend on the offer bound to the row.
                return new ViewCell {
                    View = new CarouselView {
                        ItemsSource = new List<string> {
                            "https://picsum.photos/200/300", "https://picsum.photos/200/301", "https://picsum.photos/200/302",
                            "https://picsum.photos/200/303", "https://picsum.photos/200/304", "https://picsum.photos/200/305",
                            "https://picsum.photos/200/306", "https://picsum.photos/200/307", "https://picsum.photos/200/308",
                            "https://picsum.photos/200/309",
                        },
                        WidthRequest = 250,
                        HeightRequest = 200,
                        Margin = new Thickness (20.0, 0.0, 20.0, 0.0),
                        ItemTemplate = new DataTemplate (() => new ExtendedFrame {
                            HasShadow = false,
                            WidthRequest = 250.0,
                            HeightRequest = 200.0,
                            HorizontalOptions = LayoutOptions.Start,
                            BackgroundColor = Color.FromHex ("#03DAC6"),
                            Margin = new Thickness (10),
                            Content = new CachedImage {
                                Source = "https://picsum.photos/200/300",
                            },
                        }),
                    },
                };
            }
        }
    }
}
