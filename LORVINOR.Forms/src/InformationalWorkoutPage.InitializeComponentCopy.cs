/*
 * Builds the workout details page in code: a bound header image, a list whose template follows the
 * bound list state, and a play button.
 */
using FFImageLoading.Forms;
using LORVINOR.Forms.Resources;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationalWorkoutPage : ContentPageBase
    {
        public static GradientBox Overlay { get; set; }

        /// <summary>
        /// Static, so each page that builds its view replaces the list stored here.
        /// </summary>
        public static ListView WorkoutsListView { get; set; }

        private void InitializeComponent()
        {
            object FindResource(string key) =>
                Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];

            BackgroundColor = (Color)FindResource("Global-Colors-PFPurple");
            SetValue(BottomNavPage.HideBottomBarProperty, true);
            SetBinding(ContentPageBase.BeforeAppearingCommandProperty, "BeforeAppearingCommand");
            SetBinding(ContentPageBase.NavigationBarBackButtonClickedCommandProperty, "NavigationBarBackButtonClickedCommand");
            Title = "";
            AutomationId = "WorkoutDetailsPage";

            Resources.Add("InverseBoolConverter", new InverseBoolConverter());
            Resources.Add("IsStringNotEmptyConverter", new IsStringNotEmptyConverter());

            var loadingTemplate = new DataTemplate();
            var loadingTemplateLoader = new LoadingTemplateLoader();
            loadingTemplateLoader.parentValues = new object[] { loadingTemplate, this };
            loadingTemplateLoader.root = this;
            ((IDataTemplate)loadingTemplate).LoadTemplate = loadingTemplateLoader.LoadDataTemplate;
            Resources.Add("Local-WorkoutListing-Loading", loadingTemplate);

            var errorTemplate = new DataTemplate();
            var errorTemplateLoader = new ErrorTemplateLoader();
            errorTemplateLoader.parentValues = new object[] { errorTemplate, this };
            errorTemplateLoader.root = this;
            ((IDataTemplate)errorTemplate).LoadTemplate = errorTemplateLoader.LoadDataTemplate;
            Resources.Add("Local-WorkoutListing-Error", errorTemplate);

            var emptyTemplate = new DataTemplate();
            var emptyTemplateLoader = new EmptyTemplateLoader();
            emptyTemplateLoader.parentValues = new object[] { emptyTemplate, this };
            emptyTemplateLoader.root = this;
            ((IDataTemplate)emptyTemplate).LoadTemplate = emptyTemplateLoader.LoadDataTemplate;
            Resources.Add("Local-WorkoutListing-Empty", emptyTemplate);

            var defaultTemplate = new DataTemplate();
            var defaultTemplateLoader = new DefaultTemplateLoader();
            defaultTemplateLoader.parentValues = new object[] { defaultTemplate, this };
            defaultTemplateLoader.root = this;
            ((IDataTemplate)defaultTemplate).LoadTemplate = defaultTemplateLoader.LoadDataTemplate;
            Resources.Add("Local-WorkoutListing-Default", defaultTemplate);

            var grid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                RowSpacing = 0,
                Padding = new Thickness(0)
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var workoutImage = new CachedImage
            {
                BackgroundColor = (Color)FindResource("Global-Colors-PFPurple"),
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                DownsampleHeight = 300,
                ErrorPlaceholder = "clear.png",
                LoadingPlaceholder = "clear.png",
                AutomationId = "WorkoutImage"
            };
            workoutImage.SetBinding(CachedImage.SourceProperty, "ThumbnailURL");
            Grid.SetRow(workoutImage, 0);
            Grid.SetRowSpan(workoutImage, 2);
            workoutImage.Behaviors.Add(new ResizeImageKeepingRatioBehavior());
            grid.Children.Add(workoutImage);

            Overlay = new GradientBox
            {
                Style = (Style)FindResource("Global-Styles-TextOverImageGradient"),
                Opacity = 0.9
            };
            Grid.SetRow(Overlay, 0);
            Grid.SetRowSpan(Overlay, 1);
            grid.Children.Add(Overlay);

            var nameContainer = new ExtendedContentView
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(nameContainer, 0);

            var nameLabel = new ScalingLabel
            {
                Margin = new Thickness(10, 50, 10, 0),
                TextColor = (Color)FindResource("Global-Colors-TextLight"),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            nameLabel.SetBinding(ScalingLabel.ScalingFactorProperty, "LayoutScalingFactor");
            nameLabel.FontSize = (double)FindResource("Global-Fonts-Size-H0");
            nameLabel.Style = (Style)FindResource("Global-Styles-Label-H1");
            nameLabel.AutomationId = "WorkoutName";
            nameLabel.Effects.Add(new ShadowEffect());
            nameContainer.Content = nameLabel;
            grid.Children.Add(nameContainer);

            WorkoutsListView = new ListView(ListViewCachingStrategy.RetainElement)
            {
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.None,
                BackgroundColor = (Color)FindResource("Global-Colors-TextLight")
            };
            Grid.SetRow(WorkoutsListView, 2);
            Grid.SetRowSpan(WorkoutsListView, 2);

            var header = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 0, 10)
            };

            var introduction = new StackLayout();
            introduction.SetBinding(IsVisibleProperty, "ShowHeader");

            var titleLabel = new ExtendedLabel
            {
                Text = Strings.GetToKnowLibrary_Title,
                Style = (Style)FindResource("Global-Styles-Label-H3"),
                TextColor = (Color)FindResource("Global-Colors-PFPurple"),
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 40, 0, 0),
                AutomationId = "WorkoutTitle"
            };
            titleLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            introduction.Children.Add(titleLabel);

            var descriptionLabel = new ExtendedLabel
            {
                Margin = new Thickness(40, 0),
                AutomationId = "WorkoutDescription"
            };
            descriptionLabel.SetBinding(Label.TextProperty, "Description");
            descriptionLabel.SetValue(ExtendedLabel.TextCaseProperty, ExtendedLabel.Casing.None);
            introduction.Children.Add(descriptionLabel);
            header.Children.Add(introduction);

            var errorLayout = new AbsoluteLayout();
            errorLayout.SetBinding(IsVisibleProperty, new Binding("ShowHeader", converter: (IValueConverter)FindResource("InverseBoolConverter")));

            var errorImage = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "BarkleyError.png" }).ProvideValue(null),
                Aspect = Aspect.AspectFit,
                WidthRequest = 117,
                HeightRequest = 102
            };
            AbsoluteLayout.SetLayoutFlags(errorImage, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(errorImage, new Rectangle(0, 0.2, 1, 0.25));
            errorLayout.Children.Add(errorImage);

            var errorText = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            AbsoluteLayout.SetLayoutFlags(errorText, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(errorText, new Rectangle(0, 0.6, 1, 0.25));

            var errorTitle = new ExtendedLabel
            {
                Text = "Oops! Something\nwent wrong.",
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("Global-Styles-Label-H3"),
                TextColor = (Color)FindResource("Global-Colors-PFPurpleLight"),
                Margin = new Thickness(15, 0),
                AutomationId = "ErrorTitle"
            };
            errorText.Children.Add(errorTitle);

            var errorDescription = new ExtendedLabel
            {
                Text = Strings.General_GiveAnotherTryError,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("Global-Styles-Label-H4"),
                FontAttributes = FontAttributes.None,
                Margin = new Thickness(15, 0, 15, 0),
                AutomationId = "ErrorDesc"
            };
            errorText.Children.Add(errorDescription);
            errorLayout.Children.Add(errorText);
            header.Children.Add(errorLayout);
            WorkoutsListView.Header = header;

            var listBehavior = new StatefulListViewBehavior
            {
                DefaultTemplate = (DataTemplate)FindResource("Local-WorkoutListing-Default"),
                LoadingTemplate = (DataTemplate)FindResource("Local-WorkoutListing-Loading"),
                ErrorTemplate = (DataTemplate)FindResource("Local-WorkoutListing-Error"),
                EmptyTemplate = (DataTemplate)FindResource("Local-WorkoutListing-Empty")
            };
            listBehavior.SetBinding(StatefulListViewBehavior.DefaultItemsSourceProperty, "WorkoutSections");
            listBehavior.SetBinding(StatefulListViewBehavior.StateProperty, "ListViewState");
            listBehavior.SetValue(StatefulListViewBehavior.LoadingPlaceholderCountProperty, 3);
            WorkoutsListView.Behaviors.Add(listBehavior);
            grid.Children.Add(WorkoutsListView);

            var bottomFade = new GradientBox
            {
                VerticalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(bottomFade, 2);
            Grid.SetRowSpan(bottomFade, 1);
            bottomFade.SetValue(GradientBox.StartColorProperty, Color.White);
            bottomFade.SetValue(GradientBox.EndColorProperty, Color.White);
            bottomFade.SetValue(GradientBox.UseAlphaProperty, true);
            bottomFade.SetValue(GradientBox.EndColorAlphaProperty, 0d);
            grid.Children.Add(bottomFade);

            var playButton = new ImageButton
            {
                Margin = new Thickness(0, 15, 0, 10),
                Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "circularPlayButton.png" }).ProvideValue(null),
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
            grid.Children.Add(playButton);

            Content = grid;
        }
    }
}
