/*
 * Shows an activity history list bound to a view model the page creates, binds and starts loading
 * without waiting, re-measures tapped list cells and clears the list selection when hidden.
 */
using System;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class WorkoutHistoryPage : ContentPageBase
    {
        private WorkoutHistoryViewModel viewModel;

        public WorkoutHistoryPage()
        {
            Title = "Activity History";

            viewModel = new WorkoutHistoryViewModel(this, Dependencies.GALDALINServices, Dependencies.FeatureAvailability);
            BindingContext = viewModel;

            InitializeComponent();

            viewModel.InitializeAsync().DoNotAwait();
        }

        public void OnViewCellTapped(object sender, EventArgs a)
        {
            // Only a tapped view whose grandparent is the cell is handled; other layouts are
            // ignored.
            if (sender is View viewElement && viewElement.Parent.Parent is ExtendedViewCell viewCell)
            {
                // Makes the list re-measure this row's height.
                viewCell.ForceUpdateSize();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clearing the selection lets the same item be selected again when the page returns.
            ActivityList.SelectedItem = null;
        }
    }
}
