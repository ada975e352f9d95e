using System;
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Models;

namespace LORVINOR.Forms
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutFilterPage : ContentPageBase
    {
        WorkoutFilterViewModel _viewModel;

        /// <summary>
        /// Load the WorkoutFilterPage, with the default values and chekboxes from the filter
        /// </summary>
        public WorkoutFilterPage(Func<List<WorkoutCollection>, List<FilterChipsViewModel>, LORVINOR.Models.Workouts, List<string>, System.Threading.Tasks.Task> applyNavigationAction, LORVINOR.Models.Workouts loadedWorkouts,List<string> trainers)
        {
            InitializeComponent();
            _viewModel = new WorkoutFilterViewModel(this, applyNavigationAction, loadedWorkouts, new WorkoutFilterConfig(trainers));

            BindingContext = _viewModel;
        }

        /// <summary>
        /// Method to subscribe to the events in order to fix scroll position of the workout filters to show the expanded filter
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // SizeChanged fires once the stack has been laid out again after a group expands, so
            // scrolling from the handler uses the group's new position.
            MainFiltersStack.SizeChanged += MainFiltersStack_SizeChanged;
        }

        /// <summary>
        /// Method responsible to manage the OnWindowInsetsChanged event to set the TopSpacerBox height, used in place of an iOS Page safe area insets, required to position some UI elements with in an absolute layout
        /// </summary>
        protected override void OnWindowInsetsChanged(Thickness inset)
        {
            // The navigation bar is hidden, so this spacer keeps the header below the top inset.
            TopSpacerBox.HeightRequest = inset.Top;
        }

        /// <summary>
        /// Method to select the loaded workout filters
        /// </summary>
        public void SelectFilters(List<FilterChipsViewModel> filters)
        {
            _viewModel.SelectFilters(filters);
        }

        /// <summary>
        /// Method to fix scroll position of the workout filters to show the expanded filter
        /// </summary>
        void MainFiltersStack_SizeChanged(object sender, EventArgs e)
        {
            var stack = sender as StackLayout;

            if(stack != null)
            {
                // Loops over a copy of the children, so changes to the stack during the loop do
                // not break the enumeration.
                foreach(var child in stack.Children.ToList())
                {
                    var item = child.BindingContext as WorkoutFilterGroupBoxViewModel;
                    // Only an expanded trainer group is scrolled into view. Chip groups never move
                    // the scroll.
                    if(item != null && item.IsExpanded && item.FiltersGroupType == WorkoutFilterGroupBoxViewModel.GroupType.Trainer && !item.IsScrolled)
                    {
                        MainScroll.ScrollToAsync(child, ScrollToPosition.Start, true);
                        // Marks the group as scrolled so later size changes do not scroll to it
                        // again.
                        item.IsScrolled = true;
                    }
                }
            }
        }
    }
}
