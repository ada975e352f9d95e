/*
 * Builds the workouts main page. The constructor binds the page to its view model before loading
 * the XAML. A binding-context handler copies one of two image URLs from an exercise-library item
 * onto five button cells, depending on the item's premium flag. A template factory produces a
 * horizontal list bound to the view model's workout items.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sharpnado.Presentation.Forms;
using Sharpnado.Presentation.Forms.RenderedViews;
using Xamarin.Essentials;
using FFImageLoading.Forms;
using FFImageLoading.Work;

namespace LORVINOR.Forms.Workouts.Main
{
    public partial class WorkoutsMainPage : ContentPageBase
    {
        public WorkoutsMainPage(IDevice device, IDisplay display, INavigationDispatcher dispatcher, WorkoutsMainViewModel viewModel) : base(device, display, dispatcher, viewModel)
        {
            // The context is set before InitializeComponent so XAML bindings resolve against the
            // view model as soon as they are created; the `as` cast gives null if ViewModel is
            // another type.
            this.BindingContext = (this.ViewModel as WorkoutsMainViewModel);

            InitializeComponent();
        }

        private void ViewCell_BindingContextChanged(object sender, EventArgs e)
        {
            var wipvm = (ContentView)sender;

            var ctx = (ExerciseLibraryViewModel)wipvm.BindingContext;

            if (ctx != null)
            {
                // PremiumOnly is a string; a value that does not parse as a boolean leaves every
                // cell image unchanged.
                if (bool.TryParse(ctx.PremiumOnly, out var boolResult))
                {
                    if (boolResult == false)
                    {
                        // All five cells receive the same URL, so whichever item's context changes
                        // last decides every image.
                        btnRecommendedCell.ImageUrlSource = ctx.FullImgUrl16x9;

                        btnMyOwnWorkoutCell.ImageUrlSource = ctx.FullImgUrl16x9;

                        btnUpcomingLiveCell.ImageUrlSource = ctx.FullImgUrl16x9;

                        btnUpcomingLiveCellII.ImageUrlSource = ctx.FullImgUrl16x9;

                        btnPopularCell.ImageUrlSource = ctx.FullImgUrl16x9;

                        return;
                    }

                    if (boolResult == true)
                    {
                        btnRecommendedCell.ImageUrlSource = ctx?.FullImgUrl16x9v2;

                        btnMyOwnWorkoutCell.ImageUrlSource = ctx?.FullImgUrl16x9v2;

                        btnUpcomingLiveCell.ImageUrlSource = ctx?.FullImgUrl16x9v2;

                        btnUpcomingLiveCellII.ImageUrlSource = ctx?.FullImgUrl16x9v2;

                        btnPopularCell.ImageUrlSource = ctx?.FullImgUrl16x9v2;

                        return;
                    }
                }
            }
        }

        private DataTemplate CreateWorkoutItemsListTemplate()
        {
            return new DataTemplate(() =>
            {
                var workoutItemsList = new HorizontalListView();

                workoutItemsList.SetBinding(HorizontalListView.ItemsSourceProperty, nameof(WorkoutsMainViewModel.WorkoutItems));

                // The list takes its context from its templated parent, and the WorkoutItems path
                // above is resolved against that context.
                workoutItemsList.SetBinding(BindableObject.BindingContextProperty, new TemplateBinding("BindingContext"));

                workoutItemsList.EnableDragAndDrop = false;

                // Items are 304 by 156 with 5 spacing, and three cells are visible at once.
                workoutItemsList.SetValue(HorizontalListView.ItemHeightProperty, 156);

                workoutItemsList.SetValue(HorizontalListView.ItemWidthProperty, 304);

                workoutItemsList.Margin = new Thickness(10, 0);

                workoutItemsList.SetValue(HorizontalListView.ItemSpacingProperty, 5);

                workoutItemsList.SetValue(HorizontalListView.VisibleCellCountProperty, 3);

                workoutItemsList.ViewCacheSize = 3;

                // Each list instance gets a fresh item template from CreateWorkoutItemTemplate.
                workoutItemsList.SetValue(HorizontalListView.ItemTemplateProperty, CreateWorkoutItemTemplate());

                return workoutItemsList;
            });
        }
    }
}
