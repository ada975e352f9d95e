/*
 * Lets the user choose a billing-history date range through one hidden date picker shared by the
 * start and end fields. It hands each picked date to the view model, and cancels the model's
 * loading when the page leaves the screen.
 */
using System;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class BillingHistoryPage : ContentPageBase
    {
        private readonly BillingHistoryViewModel _model;
        /// <summary>
        /// Records which field the shared picker is editing. It is set on each tap and read when a
        /// date is picked.
        /// </summary>
        private bool _isStartDate;

        public BillingHistoryPage()
        {
			_model = new BillingHistoryViewModel(
				this,
				Dependencies.GALDALINServices,
				Dependencies.ShareService,
				Dependencies.Get<IResourceService>()
			   );

			// Set before InitializeComponent, so bindings built from the XAML resolve against the
			// model.
			BindingContext = _model;

			InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            var vm = BindingContext as BillingHistoryViewModel;

            vm?.CancelLoading();

            base.OnDisappearing();
        }

        protected void OnTapDate(object sender, EventArgs e)
        {
            // Any tap whose parameter isn't "Start", including a missing one, edits the end date.
            _isStartDate = (e as TappedEventArgs)?.Parameter == "Start";
            if (_isStartDate)
            {
                HiddenDatePicker.MinimumDate = DateTime.MinValue;
                // The start date is capped at yesterday, while the end date may reach today.
                HiddenDatePicker.MaximumDate = DateTime.Today.AddDays(-1);
                HiddenDatePicker.Date = _model.StartDate;
            }
            else
            {
                HiddenDatePicker.MinimumDate = DateTime.MinValue;
                HiddenDatePicker.MaximumDate = DateTime.Today;
                HiddenDatePicker.Date = _model.EndDate;
            }
            _model.SetActiveBorderDate(_isStartDate);
            // Focusing the hidden picker opens its dialog.
            HiddenDatePicker.Focus();
        }

        protected void DateSelected(object sender, EventArgs e)
        {
            // Uses the flag from the last tap to choose which date changes.
            _model.ChangeDate(HiddenDatePicker.Date, _isStartDate);
        }
    }
}
