/*
 * Builds, on request, a horizontal list of exercise cards for the workouts page, each with a
 * cached thumbnail, a name, a difficulty bar and a difficulty label bound to one item view model.
 * The outer template creates the list view and binds its items to the exercise library collection
 * of its binding context; the inner item template builds one card per item. Tapping the thumbnail
 * or the text column runs that item's own tapped command with the item itself as parameter. The
 * list copies its binding context from its templated parent, so it expects to be hosted inside a
 * templated control.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Workouts.Main
{
    public partial class WorkoutsMainPage : ContentPageBase
    {
        /// <summary>
        /// Each call returns a new DataTemplate, and its factory runs for every view created from
        /// it, so each host gets its own list view and card templates.
        /// </summary>
        private DataTemplate LoadDataTemplate() =>
            new DataTemplate(() =>
            {
                // ItemHeight of 100 matches the 100-unit grid row and the card's HeightRequest, so
                // a card fills its cell height exactly.
                var listView = new Sharpnado.Presentation.Forms.RenderedViews.HorizontalListView
                {
                    StyleId = "ExerciseListView",
                    EnableDragAndDrop = false,
                    Margin = new Thickness(10,0),
                    ItemSpacing = 0,
                    ItemHeight = 100,
                    ItemWidth = 165,
                    VisibleCellCount = 3,
                    ViewCacheSize = 3,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        // The first column is fixed at 100 for the thumbnail and the star column
                        // takes the rest: in a 165-wide cell with 5 units of left padding, that
                        // leaves 60, the same width the bar requests.
                        var grid = new Grid{
                            Padding = new Thickness(5,0,0,0),
                            BackgroundColor = Color.White,
                            RowDefinitions = {
                                new RowDefinition { Height = new GridLength(100,GridUnitType.Absolute) }
                            },
                            ColumnDefinitions = {
                                new ColumnDefinition { Width = new GridLength(100,GridUnitType.Absolute) },
                                new ColumnDefinition { Width = GridLength.Star },
                            },
                        };

                        // DownsampleHeight equals HeightRequest (90), so the decoded bitmap is no
                        // taller than the space it is shown in, and loaded images are kept in
                        // cache for one hour.
                        var img = new FFImageLoading.Forms.CachedImage
                        {
                            WidthRequest = 100,
                            HeightRequest = 90,
                            BackgroundColor = Color.LightGray,
                            DownsampleToViewSize = true,
                            CacheDuration = TimeSpan.FromHours(1),
                            DownsampleHeight = 90,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                        };
                        img.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, nameof(WorkoutVideoItemViewModel.ThumbnailURL));
                        var tap1 = new TapGestureRecognizer();
                        tap1.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(WorkoutVideoItemViewModel.OnItemTappedCommand)));
                        // The "." path binds to the item's own binding context, so the command
                        // receives the tapped item view model.
                        tap1.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                        img.GestureRecognizers.Add(tap1);
                        grid.Children.Add(img, 0, 0);

                        var leftStack = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Spacing = 0,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.Start,
                            Padding = new Thickness(10, 0),
                        };
                        // A separate recognizer is created for the text column because each
                        // recognizer instance is added to one view; both send the same command and
                        // parameter, so a tap on either column is handled alike.
                        var tap2 = new TapGestureRecognizer();
                        tap2.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(WorkoutVideoItemViewModel.OnItemTappedCommand)));
                        tap2.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                        leftStack.GestureRecognizers.Add(tap2);



                        var xpBar = new LORVINOR.Forms.Helpers.CustomXpBarView
                        {
                            WidthRequest = 60,
                            HeightRequest = 11,
                        };

                        // Every bar property is computed from DifficultyLevel alone, each by its
                        // own converter, so the bar always reflects the item's difficulty and
                        // nothing else on the item.
                        xpBar.SetBinding(LORVINOR.Forms.Helpers.CustomXpBarView.ImagePathProperty, new Binding(nameof(WorkoutVideoItemViewModel.DifficultyLevel), converter: new DifficultyImageConverter()));
                        xpBar.SetBinding(LORVINOR.Forms.Helpers.CustomXpBarView.LifetimeXpProperty, new Binding(nameof(WorkoutVideoItemViewModel.DifficultyLevel), converter: new DifficultyXpConverter()));
                        xpBar.SetBinding(LORVINOR.Forms.Helpers.CustomXpBarView.MaxXpInBarProperty, new Binding(nameof(WorkoutVideoItemViewModel.DifficultyLevel), converter: new DifficultyMaxBarXpConverter()));
                        xpBar.SetBinding(LORVINOR.Forms.Helpers.CustomXpBarView.StartXpProperty, new Binding(nameof(WorkoutVideoItemViewModel.DifficultyLevel), converter: new DifficultyMinBarXpConverter()));
                        xpBar.SetBinding(LORVINOR.Forms.Helpers.CustomXpBarView.ProgressProperty, new Binding(nameof(WorkoutVideoItemViewModel.DifficultyLevel), converter: new DifficultyPercentageXpConverter()));


                        // Three equal star rows split the text column's height between the name,
                        // the bar and the difficulty text, with no spacing between rows.
                        var grid2 = new Grid
                        {
                            RowSpacing = 0,
                            RowDefinitions = {
                                new RowDefinition {Height = GridLength.Star},
                                new RowDefinition {Height = GridLength.Star},
                                new RowDefinition {Height = GridLength.Star},
                            },
                            ColumnDefinitions = {
                                new ColumnDefinition{Width = GridLength.Star},
                            }
                        };
                        // The text colour is read from the app resource "FontColor" when each card
                        // is built; the resource must exist and hold a Color, or the lookup or the
                        // cast throws.
                        var nameLabel = new Label
                        {
                            FontSize = 12,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Color.White,
                            MaxLines = 1,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            VerticalTextAlignment = TextAlignment.Center,
                            TextColor = (Color)App.Current.Resources["FontColor"]
                        };
                        nameLabel.SetBinding(Label.TextProperty, nameof(WorkoutVideoItemViewModel.Name));
                        grid2.Children.Add(nameLabel, 0, 0);

                        grid2.Children.Add(xpBar, 0, 1);
                        var difficultyLabel = new Label
                        {
                            FontSize = 8,
                            TextColor = (Color)App.Current.Resources["FontColor"],
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = Color.White,
                            MaxLines = 1,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            VerticalTextAlignment = TextAlignment.Center,
                        };
                        // The label shows DifficultyLevel itself, converted to text by the default
                        // binding conversion, unlike the bar, which shows converted values.
                        difficultyLabel.SetBinding(Label.TextProperty, nameof(WorkoutVideoItemViewModel.DifficultyLevel));
                        grid2.Children.Add(difficultyLabel, 0, 2);

                        leftStack.Children.Add(grid2);
                        grid.Children.Add(leftStack, 1, 0);

                        // The card has no padding, no shadow and a transparent background, so only
                        // the white grid shows.
                        return new CardView
                        {
                            VerticalOptions = LayoutOptions.Start,
                            HasShadow = false,
                            BackgroundColor = Color.Transparent,
                            Padding = new Thickness(0),
                            HeightRequest = 100,
                            Content = grid
                        };
                    })
                };
                // The ItemsSource path is resolved against the binding context set on the next
                // line, which is expected to be the page's view model.
                listView.SetBinding(Sharpnado.Presentation.Forms.RenderedViews.HorizontalListView.ItemsSourceProperty, nameof(WorkoutsMainViewModel.ExerciseLibraryItems));
                // nameof(BindingContext) yields the property name "BindingContext", so the list
                // takes the same context as the control whose template hosts it.
                listView.SetBinding(BindableObject.BindingContextProperty, new Binding(nameof(BindingContext), source: RelativeBindingSource.TemplatedParent));
                return listView;
            });

    }
}
