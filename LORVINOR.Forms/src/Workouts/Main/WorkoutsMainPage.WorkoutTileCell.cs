/*
 * Builds, in code, the list cell for one workout tile. A grid holds a thumbnail that fills the
 * whole tile, with a difficulty icon, difficulty text, name and duration stacked along its bottom
 * edge. The grid is wrapped in a clipped frame and a padded container, then returned as a
 * ViewCell. Every binding is by property name against the cell's binding context, and taps go to
 * that item's OnItemTappedCommand. Sizes, fonts, colours and the converter are found through
 * LookupResource, which checks the page's resources before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.Behaviors;
using LORVINOR.Forms.CustomControls;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Sharpnado.Presentation.Forms.Effects;

namespace LORVINOR.Forms.Workouts.Main
{
    public partial class WorkoutsMainPage : ContentPageBase
    {
        /// <summary>
        /// Each call builds a new view tree, so no controls are shared between cells.
        /// </summary>
        private ViewCell CreateWorkoutTileCell()
        {
            var tile = new Grid
            {
                AutomationId = "WorkoutTile",
                HeightRequest = (double)LookupResource("OnDemandItemHeight"),
                WidthRequest = (double)LookupResource("OnDemandItemWidth"),
                RowSpacing = 0,
                ColumnSpacing = 0,
            };
            // The tap command comes from the bound item, and "." passes that whole item as the
            // command parameter.
            tile.SetBinding(TapCommandEffect.TapProperty, "OnItemTappedCommand");
            tile.SetBinding(TapCommandEffect.TapParameterProperty, ".");

            // Rows are a 10-unit top pad, a star row, four auto rows (icon, difficulty, name,
            // duration) and a 10-unit bottom pad. The star row takes whatever height is left,
            // which pushes the text to the bottom. For example, with a height of 200 and auto rows
            // needing 80, the star row gets 200-10-10-80 = 100.
            tile.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
            tile.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            tile.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            tile.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            tile.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            tile.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            tile.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
            // The 15-unit outer columns inset the text from both side edges.
            tile.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15) });
            tile.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tile.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15) });

            // The image is downsampled to the tile's size. The same file serves as the loading and
            // the error placeholder, and the purple background shows behind it.
            var thumbnail = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = (double)LookupResource("OnDemandItemHeight"),
                DownsampleToViewSize = true,
                DownsampleHeight = (double)LookupResource("OnDemandItemHeight"),
                WidthRequest = (double)LookupResource("OnDemandItemWidth"),
                BackgroundColor = (Color)LookupResource("Global-Colors-PFPurple"),
                ErrorPlaceholder = ImageSource.FromFile("missing_photo_icon.png"),
                LoadingPlaceholder = ImageSource.FromFile("missing_photo_icon.png"),
            };
            thumbnail.SetBinding(CachedImage.SourceProperty, "ThumbnailURL");
            Grid.SetRow(thumbnail, 0);
            // Spanning all 7 rows and 3 columns puts the image behind the whole tile. Because it
            // is added first, later children draw on top of it.
            Grid.SetRowSpan(thumbnail, 7);
            Grid.SetColumn(thumbnail, 0);
            Grid.SetColumnSpan(thumbnail, 3);
            tile.Children.Add(thumbnail);

            var difficultyIcon = new SvgCachedImage
            {
                HeightRequest = 25,
                WidthRequest = 25,
                HorizontalOptions = LayoutOptions.Start,
            };
            // The icon source is derived from DifficultyLevel through the shared converter
            // resource, not bound directly.
            difficultyIcon.SetBinding(CachedImage.SourceProperty, new Binding("DifficultyLevel", converter: (IValueConverter)LookupResource("DifficultyToIconMappingConverter")));
            Grid.SetRow(difficultyIcon, 2);
            Grid.SetColumn(difficultyIcon, 1);
            tile.Children.Add(difficultyIcon);

            var difficultyLabel = new ExtendedLabel
            {
                FontFamily = (string)LookupResource("Global-Fonts-FontName-Body"),
                TextColor = (Color)LookupResource("Global-Colors-TextLight"),
                FontSize = 12,
            };
            difficultyLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            difficultyLabel.SetBinding(Label.TextProperty, "WorkoutDifficulty");
            // Each text label gets the same shadow, because light text sits over an arbitrary
            // image.
            difficultyLabel.Effects.Add(new ShadowEffect { DistanceY = 1f, Opacity = 0.75, Radius = 2f });
            Grid.SetRow(difficultyLabel, 3);
            Grid.SetColumn(difficultyLabel, 1);
            tile.Children.Add(difficultyLabel);

            var nameLabel = new ExtendedLabel
            {
                Margin = new Thickness(0, 4, 0, 0),
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = (string)LookupResource("Global-Fonts-FontName-H3"),
                TextColor = (Color)LookupResource("Global-Colors-TextLight"),
                FontSize = (double)LookupResource("Global-Fonts-Size-H4"),
            };
            nameLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.Effects.Add(new ShadowEffect { DistanceY = 1f, Opacity = 0.75, Radius = 2f });
            Grid.SetRow(nameLabel, 4);
            Grid.SetColumn(nameLabel, 1);
            tile.Children.Add(nameLabel);

            var durationLabel = new ExtendedLabel
            {
                Margin = new Thickness(0, 1, 0, 0),
                FontFamily = (string)LookupResource("Global-Fonts-FontName-Body"),
                TextColor = (Color)LookupResource("Global-Colors-TextLight"),
                FontSize = 12,
            };
            durationLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            // The format string wraps the bound number, so DurationInMinutes 30 shows as "30
            // minutes".
            durationLabel.SetBinding(Label.TextProperty, new Binding("DurationInMinutes", stringFormat: "{0} minutes"));
            durationLabel.Effects.Add(new ShadowEffect { DistanceY = 1f, Opacity = 0.75, Radius = 2f });
            Grid.SetRow(durationLabel, 5);
            Grid.SetColumn(durationLabel, 1);
            tile.Children.Add(durationLabel);

            // Clipping to bounds trims the AspectFill image, which can overflow the tile, to the
            // frame's shape.
            var frame = new ExtendedFrame
            {
                Padding = new Thickness(0),
                Style = (Style)LookupResource("ExtendedFrameStyle"),
                IsClippedToBounds = true,
                Content = tile,
            };

            // Padding of 5 on every side leaves a gap between neighbouring tiles.
            var container = new ContentView
            {
                Padding = new Thickness(5, 5),
                Content = frame,
            };

            return new ViewCell { View = container };
        }

        /// <summary>
        /// Returns the raw object, and each caller casts it to the type it needs.
        /// </summary>
        private object LookupResource(string key)
        {
            // The page dictionary may be null or lack the key. Either way the application
            // dictionary is read through its indexer without a check.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
