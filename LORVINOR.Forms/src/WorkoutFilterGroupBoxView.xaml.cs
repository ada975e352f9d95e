/*
 * Shows one collapsible group of filter chips as a Grid. FilterBoxTapped flips the bound view
 * model's IsExpanded, then sets the filter row's height, the arrow icon and IsContentVisible to
 * match the new state. The view model's ExpandEventHandler is wired to that same handler, so the
 * view model can ask the view to toggle.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutFilterGroupBoxView : Grid
    {
        private WorkoutFilterGroupBoxViewModel _viewModel;
        private readonly ImageSource _arrowUp;
        private readonly ImageSource _arrowDown;

        public WorkoutFilterGroupBoxView()
        {
            InitializeComponent();
            _arrowUp = "resource://LORVINOR.Forms.Resources.SvgImages.ic_filter_arrow_up.svg";
            _arrowDown = "resource://LORVINOR.Forms.Resources.SvgImages.ic_filter_arrow_down.svg";
        }

        private void FilterBoxTapped(object sender, EventArgs e)
        {
            // Nothing happens unless the context is this view model type and the group has at
            // least one chip, so an empty group never expands.
            if (BindingContext is WorkoutFilterGroupBoxViewModel viewModel && viewModel.FilterItems.Count > 0)
            {
                viewModel.IsExpanded = !viewModel.IsExpanded;
                if (viewModel.IsExpanded)
                {
                    // Auto lets the row size itself to its chips, while a height of 0 hides it.
                    FiltersRow.Height = GridLength.Auto;
                    viewModel.ArrowImage = _arrowUp;
                    viewModel.IsContentVisible = true;
                    return;
                }

                FiltersRow.Height = 0;
                viewModel.ArrowImage = _arrowDown;
                viewModel.IsContentVisible = false;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only the first view model bound here is kept and subscribed. A later binding context
            // is not wired to FilterBoxTapped.
            if (BindingContext is WorkoutFilterGroupBoxViewModel viewModel && _viewModel == null)
            {
                _viewModel = viewModel;
                viewModel.ExpandEventHandler += FilterBoxTapped;
            }
        }
    }
}
