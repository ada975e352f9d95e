/*
 * Shows filtered workout results by building one view model from the filtered collections,
 * selected filters, last loaded workouts and trainers, binding it to the page and its content
 * view, then linking a floating button animation to the scroll view.
 */
using System.Collections.Generic;
using LORVINOR.Forms.Workouts.WorkoutFilter;
using LORVINOR.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutFiltersResultsPage : ContentPageBase
    {
        private FloatingButtonAnimation _floatingButtonAnimation;

        public WorkoutFiltersResultsPage(List<WorkoutCollection> filteredCollections, List<FilterChipsViewModel> selectedFilters,
            LORVINOR.Models.Workouts lastLoadedWorkouts, List<string> trainersList)
        {
            // This must run first, because it creates predefinedContentView, FilterPillboxButton
            // and ScrollView, which the lines below use.
            InitializeComponent();

            var viewModel = new WorkoutFiltersResultsViewModel(this, filteredCollections, 
                selectedFilters, lastLoadedWorkouts, Dependencies.FeatureAvailability, trainersList);

            BindingContext = viewModel;
            // The same instance is set here too, so the page and this view share one view model
            // state.
            predefinedContentView.BindingContext = viewModel;

            _floatingButtonAnimation = new FloatingButtonAnimation(FilterPillboxButton, ScrollView, this);
        }
    }
}
