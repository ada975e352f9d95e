using LORVINOR.Core;
using TinyIoC;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Workouts.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutsMainPage : ContentPageBase
    {
        public WorkoutsMainPage()
        {
            // The list templates the XAML names, built by the page's pieces; added before the XAML
            // adds its own resources to the same dictionary.
            Resources = new Xamarin.Forms.ResourceDictionary
            {
                { "WorkoutItemsListTemplate", CreateListTemplate(nameof(WorkoutsMainViewModel.WorkoutItems), new Xamarin.Forms.DataTemplate(CreateWorkoutTileCell)) },
                { "WorkoutItemsListLoadingTemplate", CreateOnDemandLoadingTemplate() },
                { "WorkoutItemsListErrorTemplate", CreateLoadingErrorTemplate() },
                { "ExerciseLibraryListTemplate", CreateListTemplate(nameof(WorkoutsMainViewModel.ExerciseLibraryItems), new Xamarin.Forms.DataTemplate(CreateExerciseCell)) },
                { "ExerciseItemsListLoadingTemplate", CreateExerciseLoadingTemplate() },
                { "ExerciseLibraryListErrorTemplate", ExercisesLoadingErrorTemplate },
            };
            InitializeComponent();
            // a transparent navigation bar
            TransparentNavigationPage.SetBackgroundColor(this, Xamarin.Forms.Color.Transparent);
            // The view model receives this page itself along with the shared services, and the
            // page's XAML bindings resolve against it.
            BindingContext = new WorkoutsMainViewModel(
                pageBase: this,
                featureAvailability: Dependencies.FeatureAvailability,
                userManager: Dependencies.UserManager,
                galdalin: Dependencies.GALDALINServices
                );
        }

        static Xamarin.Forms.DataTemplate CreateListTemplate(string itemsPath, Xamarin.Forms.DataTemplate itemTemplate) => new Xamarin.Forms.DataTemplate(() =>
        {
            var list = new Xamarin.Forms.ListView { ItemTemplate = itemTemplate, HasUnevenRows = true };
            list.SetBinding(Xamarin.Forms.ListView.ItemsSourceProperty, new Xamarin.Forms.Binding(itemsPath));
            return list;
        });

        static Xamarin.Forms.ViewCell CreateExerciseCell()
        {
            var description = new Xamarin.Forms.Label();
            description.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Binding(nameof(WorkoutVideoItemViewModel.Description)));
            var tags = new Xamarin.Forms.Label();
            tags.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Binding(nameof(WorkoutVideoItemViewModel.TagsListDisplay)));
            return new Xamarin.Forms.ViewCell { View = new Xamarin.Forms.StackLayout { Children = { description, tags } } };
        }
    }
}
