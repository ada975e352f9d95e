/*
 * Builds the workout page in code, binding photo, tags, summary, sectioned list and play button to
 * the view model.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class GALDALINWorkoutPage : ContentPageBase
    {
        private void InitializeComponent()
        {
            var inverseBoolConverter = new InverseBoolConverter();
            var isStringNotEmptyConverter = new IsStringNotEmptyConverter();

            DataTemplate loadingTemplate = null;
            loadingTemplate = new DataTemplate(() => new LoadingTemplateLoader { parentValues = new object[] { loadingTemplate, this }, root = this }.LoadDataTemplate());
            DataTemplate errorTemplate = null;
            errorTemplate = new DataTemplate(() => new EmptyCellTemplate { parentValues = new object[] { errorTemplate, this }, root = this }.LoadDataTemplate());
            DataTemplate emptyTemplate = null;
            emptyTemplate = new DataTemplate(() => new NoResultsCellTemplate { parentValues = new object[] { emptyTemplate, this }, root = this }.LoadDataTemplate());
            DataTemplate defaultTemplate = null;
            defaultTemplate = new DataTemplate(() => new CircuitCellTemplate { parentValues = new object[] { defaultTemplate, this }, root = this }.LoadDataTemplate());

            GALDALINPredefinedWorkoutPage = this;
            StyleId = "GALDALINPredefinedWorkoutPage";
            BackgroundColor = GetGlobalResource<Color>("Global-Colors-PFPurple");
            SetValue(BottomNavPage.HideBottomBarProperty, true);
            SetBinding(BeforeAppearingCommandProperty, "BeforeAppearingCommand");
            SetBinding(NavigationBarBackButtonClickedCommandProperty, "NavigationBarBackButtonClickedCommand");
            Title = "";
            AutomationId = "WorkoutDetailsPage";

            Resources.Add("InverseBoolConverter", inverseBoolConverter);
            Resources.Add("IsStringNotEmptyConverter", isStringNotEmptyConverter);
            Resources.Add("Local-WorkoutListing-Loading", loadingTemplate);
            Resources.Add("Local-WorkoutListing-Error", errorTemplate);
            Resources.Add("Local-WorkoutListing-Empty", emptyTemplate);
            Resources.Add("Local-WorkoutListing-Default", defaultTemplate);

            var pageGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                RowSpacing = 0,
                Padding = new Thickness(0),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(45) },
                    new RowDefinition { Height = new GridLength(40) },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // Workout photo
            var workoutImage = new FFImageLoading.Forms.CachedImage
            {
                BackgroundColor = GetGlobalResource<Color>("Global-Colors-PFPurple"),
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                DownsampleHeight = 300,
                ErrorPlaceholder = "clear.png",
                LoadingPlaceholder = "clear.png",
                AutomationId = "WorkoutImage"
            };
            workoutImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "ThumbnailURL");
            Grid.SetRow(workoutImage, 0);
            Grid.SetRowSpan(workoutImage, 2);
            workoutImage.Behaviors.Add(new ResizeImageKeepingRatioBehavior());
            pageGrid.Children.Add(workoutImage);

            Overlay = new GradientBox
            {
                Style = GetGlobalResource<Style>("Global-Styles-TextOverImageGradient"),
                Opacity = 0.9
            };
            Overlay.StyleId = "Overlay";
            Grid.SetRow(Overlay, 0);
            Grid.SetRowSpan(Overlay, 1);
            pageGrid.Children.Add(Overlay);

            // Workout name
            var nameLabel = new ScalingLabel
            {
                Margin = new Thickness(10, 50, 10, 0),
                TextColor = GetGlobalResource<Color>("Global-Colors-TextLight"),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = GetGlobalResource<double>("Global-Fonts-Size-H0"),
                Style = GetGlobalResource<Style>("Global-Styles-Label-H1"),
                AutomationId = "WorkoutName"
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            nameLabel.SetBinding(ScalingLabel.ScalingFactorProperty, "LayoutScalingFactor");
            nameLabel.Effects.Add(new ShadowEffect());

            var nameContainer = new ExtendedContentView
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = nameLabel
            };
            Grid.SetRow(nameContainer, 0);
            pageGrid.Children.Add(nameContainer);

            // Workout sections list
            WorkoutsListView = new ListView(ListViewCachingStrategy.RetainElement)
            {
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.None,
                BackgroundColor = GetGlobalResource<Color>("Global-Colors-TextLight")
            };
            WorkoutsListView.StyleId = "WorkoutsListView";
            Grid.SetRow(WorkoutsListView, 2);
            Grid.SetRowSpan(WorkoutsListView, 2);

            var listHeader = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 0, 10)
            };

            var workoutHeader = new StackLayout();
            workoutHeader.SetBinding(IsVisibleProperty, "ShowHeader");

            var tagsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 40, 0, 0)
            };

            var difficultyLabel = new ExtendedLabel
            {
                Style = GetGlobalResource<Style>("Global-Styles-Label-H3"),
                TextColor = GetGlobalResource<Color>("Global-Colors-PFPurple"),
                HorizontalOptions = LayoutOptions.Start,
                AutomationId = "WorkoutDifficulty"
            };
            difficultyLabel.SetBinding(Label.TextProperty, "WorkoutDifficulty");
            difficultyLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.TitleCase);
            difficultyLabel.SetBinding(IsVisibleProperty, new Binding("WorkoutDifficulty", converter: isStringNotEmptyConverter));
            tagsLayout.Children.Add(difficultyLabel);

            var separatorLabel = new ExtendedLabel
            {
                Margin = new Thickness(3, 0, 3, 0),
                Text = "|",
                Style = GetGlobalResource<Style>("Global-Styles-Label-H3"),
                TextColor = GetGlobalResource<Color>("Global-Colors-PFPurple"),
                AutomationId = "WorkoutSeparator"
            };
            separatorLabel.SetBinding(IsVisibleProperty, "IsSeperatorVisible");
            tagsLayout.Children.Add(separatorLabel);

            var bodyAreaLabel = new ExtendedLabel
            {
                Style = GetGlobalResource<Style>("Global-Styles-Label-H3"),
                TextColor = GetGlobalResource<Color>("Global-Colors-PFPurple"),
                HorizontalOptions = LayoutOptions.Center,
                AutomationId = "WorkoutBodyArea"
            };
            bodyAreaLabel.SetBinding(Label.TextProperty, "BodyArea");
            bodyAreaLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.TitleCase);
            tagsLayout.Children.Add(bodyAreaLabel);

            workoutHeader.Children.Add(tagsLayout);

            var descriptionLabel = new ExtendedLabel
            {
                Margin = new Thickness(40, 0),
                AutomationId = "WorkoutDescription"
            };
            descriptionLabel.SetBinding(Label.TextProperty, "Description");
            descriptionLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            workoutHeader.Children.Add(descriptionLabel);

            // Equipment, calories and duration summary
            var summaryGrid = new Grid
            {
                Margin = new Thickness(15, 10, 15, 0),
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(50) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(1) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var firstDivider = new BoxView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 1,
                BackgroundColor = Color.Silver,
                Margin = new Thickness(0, 7, 0, 0)
            };
            Grid.SetColumn(firstDivider, 1);
            Grid.SetRow(firstDivider, 0);
            Grid.SetRowSpan(firstDivider, 2);
            summaryGrid.Children.Add(firstDivider);

            var secondDivider = new BoxView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 1,
                BackgroundColor = Color.Silver,
                Margin = new Thickness(0, 7, 0, 0)
            };
            Grid.SetColumn(secondDivider, 3);
            Grid.SetRow(secondDivider, 0);
            Grid.SetRowSpan(secondDivider, 2);
            summaryGrid.Children.Add(secondDivider);

            var bottomDivider = new BoxView
            {
                Margin = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                BackgroundColor = Color.Silver
            };
            Grid.SetRow(bottomDivider, 2);
            Grid.SetColumnSpan(bottomDivider, 5);
            summaryGrid.Children.Add(bottomDivider);

            var equipmentImageLayout = new StackLayout { VerticalOptions = LayoutOptions.Center };
            Grid.SetRow(equipmentImageLayout, 0);
            Grid.SetColumn(equipmentImageLayout, 0);
            var equipmentImage = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                Source = (ImageSource)new ImageResourceExtension { Source = "Equipment.png" }.ProvideValue(null),
                HeightRequest = 40,
                WidthRequest = 40,
                AutomationId = "WorkoutEquipmentImage"
            };
            equipmentImageLayout.Children.Add(equipmentImage);
            summaryGrid.Children.Add(equipmentImageLayout);

            var equipmentLabel = new ExtendedLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                AutomationId = "WorkoutEquipmentText"
            };
            Grid.SetRow(equipmentLabel, 1);
            Grid.SetColumn(equipmentLabel, 0);
            equipmentLabel.SetBinding(Label.TextProperty, "Equipment");
            equipmentLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            summaryGrid.Children.Add(equipmentLabel);

            var caloriesImageLayout = new StackLayout { VerticalOptions = LayoutOptions.Center };
            Grid.SetRow(caloriesImageLayout, 0);
            Grid.SetColumn(caloriesImageLayout, 2);
            var caloriesImage = new FilteredImage
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 40,
                WidthRequest = 40,
                AutomationId = "WorkoutCaloriesImage"
            };
            caloriesImage.SetValue(FilteredImage.FilteredImageSourceProperty, "activity.png");
            caloriesImageLayout.Children.Add(caloriesImage);
            summaryGrid.Children.Add(caloriesImageLayout);

            var caloriesLabel = new ExtendedLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                AutomationId = "WorkoutCaloriesText"
            };
            Grid.SetRow(caloriesLabel, 1);
            Grid.SetColumn(caloriesLabel, 2);
            caloriesLabel.SetBinding(Label.TextProperty, new Binding("Calories", stringFormat: "{0} calories"));
            caloriesLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            summaryGrid.Children.Add(caloriesLabel);

            var durationImageLayout = new StackLayout { VerticalOptions = LayoutOptions.Center };
            Grid.SetRow(durationImageLayout, 0);
            Grid.SetColumn(durationImageLayout, 4);
            var durationImage = new FilteredImage
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 40,
                WidthRequest = 40,
                AutomationId = "WorkoutDurationImage"
            };
            durationImage.SetValue(FilteredImage.FilteredImageSourceProperty, "time-icon.png");
            durationImageLayout.Children.Add(durationImage);
            summaryGrid.Children.Add(durationImageLayout);

            var durationLabel = new ExtendedLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                AutomationId = "WorkoutDurationText"
            };
            Grid.SetRow(durationLabel, 1);
            Grid.SetColumn(durationLabel, 4);
            durationLabel.SetBinding(Label.TextProperty, new Binding("DurationInMinutes", stringFormat: "{0} minutes"));
            durationLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            summaryGrid.Children.Add(durationLabel);

            workoutHeader.Children.Add(summaryGrid);
            listHeader.Children.Add(workoutHeader);

            // Error view shown when the header is hidden
            var errorLayout = new AbsoluteLayout();
            errorLayout.SetBinding(IsVisibleProperty, new Binding("ShowHeader", converter: inverseBoolConverter));

            var errorImage = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = (ImageSource)new ImageResourceExtension { Source = "BarkleyError.png" }.ProvideValue(null),
                Aspect = Aspect.AspectFit,
                WidthRequest = 117,
                HeightRequest = 102
            };
            AbsoluteLayout.SetLayoutFlags(errorImage, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(errorImage, new Rectangle(0, 0.2, 1, 0.25));
            errorLayout.Children.Add(errorImage);

            var errorTextLayout = new StackLayout { VerticalOptions = LayoutOptions.StartAndExpand };
            AbsoluteLayout.SetLayoutFlags(errorTextLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(errorTextLayout, new Rectangle(0, 0.6, 1, 0.25));

            var errorTitleLabel = new ExtendedLabel
            {
                Text = "Oops! Something\nwent wrong.",
                HorizontalTextAlignment = TextAlignment.Center,
                Style = GetGlobalResource<Style>("Global-Styles-Label-H3"),
                TextColor = GetGlobalResource<Color>("Global-Colors-PFPurpleLight"),
                Margin = new Thickness(15, 0),
                AutomationId = "ErrorTitle"
            };
            errorTextLayout.Children.Add(errorTitleLabel);

            var errorDescriptionLabel = new ExtendedLabel
            {
                Text = LORVINOR.Forms.Resources.Strings.General_GiveAnotherTryError,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = GetGlobalResource<Style>("Global-Styles-Label-H4"),
                FontAttributes = FontAttributes.None,
                Margin = new Thickness(15, 0, 15, 0),
                AutomationId = "ErrorDesc"
            };
            errorTextLayout.Children.Add(errorDescriptionLabel);

            errorLayout.Children.Add(errorTextLayout);
            listHeader.Children.Add(errorLayout);

            WorkoutsListView.Header = listHeader;

            var statefulBehavior = new StatefulListViewBehavior
            {
                DefaultTemplate = defaultTemplate,
                LoadingTemplate = loadingTemplate,
                ErrorTemplate = errorTemplate,
                EmptyTemplate = emptyTemplate
            };
            statefulBehavior.SetBinding(StatefulListViewBehavior.DefaultItemsSourceProperty, "WorkoutSections");
            statefulBehavior.SetBinding(StatefulListViewBehavior.StateProperty, "ListViewState");
            statefulBehavior.SetValue(StatefulListViewBehavior.LoadingPlaceholderCountProperty, 3);
            WorkoutsListView.Behaviors.Add(statefulBehavior);
            pageGrid.Children.Add(WorkoutsListView);

            var listFade = new GradientBox { VerticalOptions = LayoutOptions.Fill };
            Grid.SetRow(listFade, 2);
            Grid.SetRowSpan(listFade, 1);
            listFade.SetValue(GradientBox.StartColorProperty, Color.White);
            listFade.SetValue(GradientBox.EndColorProperty, Color.White);
            listFade.SetValue(GradientBox.UseAlphaProperty, true);
            listFade.SetValue(GradientBox.EndColorAlphaProperty, 0d);
            pageGrid.Children.Add(listFade);

            // Start workout button
            var playButton = new ImageButton
            {
                Margin = new Thickness(0, 15, 0, 10),
                Source = (ImageSource)new ImageResourceExtension { Source = "circularPlayButton.png" }.ProvideValue(null),
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                HeightRequest = 60,
                WidthRequest = 60,
                AutomationId = "PlayWorkoutButton"
            };
            Grid.SetRow(playButton, 1);
            Grid.SetRowSpan(playButton, 2);
            playButton.SetBinding(ImageButton.CommandProperty, "StartWorkoutCommand");
            playButton.SetBinding(IsEnabledProperty, "PlayEnabled");
            pageGrid.Children.Add(playButton);

            Content = pageGrid;
        }

        private static T GetGlobalResource<T>(string key)
        {
            // The cast throws when the stored resource is not of type T.
            return (T)Application.Current.Resources[key];
        }
    }
}
