/*
 * Builds the page's layout in code, binding controls to view-model properties by name.
 */
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class GALDALINWorkoutPage : ContentPageBase
    {
        /// <summary>
        /// Binding paths are plain strings, so a renamed property won't cause a compile error.
        /// </summary>
        private void InitializeComponent()
        {
            GALDALINPredefinedWorkoutPage = this;
            this.SetBinding(BeforeAppearingCommandProperty, "BeforeAppearingCommand");
            this.SetBinding(NavigationBarBackButtonClickedCommandProperty, "NavigationBarBackButtonClickedCommand");

            var thumbnail = new Image { Aspect = Aspect.AspectFill };
            thumbnail.SetBinding(Image.SourceProperty, "ThumbnailURL");

            var nameLabel = new Label();
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.SetBinding(VisualElement.ScaleProperty, "LayoutScalingFactor");

            var header = new StackLayout();
            header.SetBinding(VisualElement.IsVisibleProperty, "ShowHeader");

            var difficultyLabel = new Label();
            difficultyLabel.SetBinding(Label.TextProperty, "WorkoutDifficulty");

            var difficultyDetailLabel = new Label();
            difficultyDetailLabel.SetBinding(Label.TextProperty, "WorkoutDifficulty");

            var separator = new BoxView { HeightRequest = 1 };
            separator.SetBinding(VisualElement.IsVisibleProperty, "IsSeperatorVisible");

            var bodyAreaLabel = new Label();
            bodyAreaLabel.SetBinding(Label.TextProperty, "BodyArea");

            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(Label.TextProperty, "Description");

            var equipmentLabel = new Label();
            equipmentLabel.SetBinding(Label.TextProperty, "Equipment");

            var caloriesLabel = new Label();
            caloriesLabel.SetBinding(Label.TextProperty, "Calories", stringFormat: "{0}");

            var durationLabel = new Label();
            durationLabel.SetBinding(Label.TextProperty, "DurationInMinutes");

            header.Children.Add(thumbnail);
            header.Children.Add(nameLabel);
            header.Children.Add(difficultyLabel);
            header.Children.Add(difficultyDetailLabel);
            header.Children.Add(separator);
            header.Children.Add(bodyAreaLabel);
            header.Children.Add(descriptionLabel);
            header.Children.Add(equipmentLabel);
            header.Children.Add(caloriesLabel);
            header.Children.Add(durationLabel);

            Overlay = new GradientBox();
            Overlay.SetBinding(VisualElement.IsVisibleProperty, "ShowHeader");

            WorkoutsListView = new ListView();
            WorkoutsListView.SetBinding(ListView.ItemsSourceProperty, "WorkoutSections");

            var listState = new ContentView();
            listState.SetBinding(BindingContextProperty, "ListViewState");

            var startButton = new Button();
            startButton.SetBinding(Button.CommandProperty, "StartWorkoutCommand");
            startButton.SetBinding(VisualElement.IsEnabledProperty, "PlayEnabled");

            var grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            grid.Children.Add(header, 0, 0);
            grid.Children.Add(Overlay, 0, 0);
            grid.Children.Add(WorkoutsListView, 0, 1);
            grid.Children.Add(listState, 0, 1);
            grid.Children.Add(startButton, 0, 2);

            Content = grid;
        }
    }
}
