/*
 * Builds the workouts main page: first it fills the page's resource dictionary with templates for
 * the workout list and the exercise library, each in a list, a loading and an error form. Then it
 * loads the XAML, makes the navigation bar transparent and sets a WorkoutsMainViewModel, built
 * from shared dependencies, as the binding context. Each list template builds a ListView that
 * borrows the templated parent's binding context and binds its items to a named view-model
 * collection. Exercise cells show a title and tags, and send taps to the view model's
 * ExerciseSelectedCommand through the enclosing ListView.
 */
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
                { "WorkoutItemsListLoadingTemplate", AsControlTemplate(CreateOnDemandLoadingTemplate()) },
                { "WorkoutItemsListErrorTemplate", AsControlTemplate(CreateLoadingErrorTemplate()) },
                { "ExerciseLibraryListTemplate", CreateListTemplate(nameof(WorkoutsMainViewModel.ExerciseLibraryItems), new Xamarin.Forms.DataTemplate(CreateExerciseCell)) },
                { "ExerciseItemsListLoadingTemplate", AsControlTemplate(CreateExerciseLoadingTemplate()) },
                { "ExerciseLibraryListErrorTemplate", AsControlTemplate(ExercisesLoadingErrorTemplate) },
            };
            InitializeComponent();
            // a transparent navigation bar
            TransparentNavigationPage.SetBackgroundColor(this, Xamarin.Forms.Color.Transparent);
            // The binding context is set last, once the XAML's views exist; the view model also
            // receives the page itself as pageBase.
            BindingContext = new WorkoutsMainViewModel(
                pageBase: this,
                featureAvailability: Dependencies.FeatureAvailability,
                userManager: Dependencies.UserManager,
                galdalin: Dependencies.GALDALINServices
                );
        }

        // the page's StatefulContentViewBehavior takes ControlTemplates
        static Xamarin.Forms.ControlTemplate AsControlTemplate(Xamarin.Forms.DataTemplate template) => new Xamarin.Forms.ControlTemplate(template.CreateContent);

        /// <summary>
        /// The factory runs each time the template is applied, so each templated view gets its own
        /// ListView; itemsPath is a view-model property name such as "WorkoutItems".
        /// </summary>
        static Xamarin.Forms.ControlTemplate CreateListTemplate(string itemsPath, Xamarin.Forms.DataTemplate itemTemplate) => new Xamarin.Forms.ControlTemplate(() =>
        {
            // Uneven rows let each cell size to its content, which matters for the two stacked
            // labels of an exercise cell.
            var list = new Xamarin.Forms.ListView { ItemTemplate = itemTemplate, HasUnevenRows = true };
            // a template's content takes the view model from the view it fills (as the XAML's TemplateBinding does)
            list.SetBinding(Xamarin.Forms.BindableObject.BindingContextProperty, new Xamarin.Forms.Binding(nameof(BindingContext), source: Xamarin.Forms.RelativeBindingSource.TemplatedParent));
            // The path resolves against the view model taken from the templated parent above, not
            // against the page.
            list.SetBinding(Xamarin.Forms.ListView.ItemsSourceProperty, new Xamarin.Forms.Binding(itemsPath));
            return list;
        });

        static Xamarin.Forms.ViewCell CreateExerciseCell()
        {
            var description = new Xamarin.Forms.Label();
            description.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Binding(nameof(WorkoutVideoItemViewModel.Title)));
            var tags = new Xamarin.Forms.Label();
            tags.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Binding(nameof(WorkoutVideoItemViewModel.TagsListDisplay)));
            var cell = new Xamarin.Forms.StackLayout { Children = { description, tags } };
            // as WorkoutsMainPage.ExerciseSearchCopy.xaml's cell: a tap opens the exercise through the page's ExerciseSelectedCommand
            var tap = new Xamarin.Forms.TapGestureRecognizer();
            // The cell's own binding context is its item, so the command is reached through the
            // nearest ListView ancestor, whose binding context is the page's view model.
            tap.SetBinding(Xamarin.Forms.TapGestureRecognizer.CommandProperty, new Xamarin.Forms.Binding("BindingContext." + nameof(WorkoutsMainViewModel.ExerciseSelectedCommand), source: new Xamarin.Forms.RelativeBindingSource(Xamarin.Forms.RelativeBindingSourceMode.FindAncestor, typeof(Xamarin.Forms.ListView))));
            // "." passes the tapped item itself as the command parameter.
            tap.SetBinding(Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, new Xamarin.Forms.Binding("."));
            cell.GestureRecognizers.Add(tap);
            // A ListView item template must produce a Cell, so the stack is wrapped in a ViewCell.
            return new Xamarin.Forms.ViewCell { View = cell };
        }
    }
}
