/*
 * A height and weight profile editor that tells its bound view model which unit input has focus
 * and keeps the completion button from taking touches while an input is focused. FocusOnUnitPicker
 * and UnfocusOnUnitPicker work as a pair: one blocks the button, the other unblocks it, and
 * CloseAndDisablePickers ends editing of all four inputs.
 */
using LORVINOR.Utilities;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class HeightWeightEditProfileView : ContentView
    {
        public HeightWeightEditProfileView()
        {
            InitializeComponent();
            // The unit lists' item views are built by CreateHeightUnitTemplate and CreateWeightUnitTemplate.
            HeightUnits.ItemTemplate = CreateHeightUnitTemplate();
            WeightUnits.ItemTemplate = CreateWeightUnitTemplate();
        }

        public HeightWeightEditProfileView(ViewModelBase viewModel)
        {
            InitializeComponent();
            // The unit lists' item views are built by CreateHeightUnitTemplate and CreateWeightUnitTemplate.
            HeightUnits.ItemTemplate = CreateHeightUnitTemplate();
            WeightUnits.ItemTemplate = CreateWeightUnitTemplate();
            // FocusOnUnitPicker reads this context as a HeightWeightViewModel.
            BindingContext = viewModel;
        }

        internal void FocusOnUnitPicker(object sender, FocusEventArgs e)
        {
            // This stays blocked even for a null or unmatched sender, until UnfocusOnUnitPicker
            // runs.
            CompletionButton.InputTransparent = true;
            if (sender != null)
            {
                if (sender.Equals(CmInput))
                {
                    this.BindingContextTyped<HeightWeightViewModel>()?.UnitAppearing(HeightWeightViewModel.Unit.Centimeters);
                }
                else if (sender.Equals(FtInput))
                {
                    // The feet input reports the Inches unit.
                    this.BindingContextTyped<HeightWeightViewModel>()?.UnitAppearing(HeightWeightViewModel.Unit.Inches);
                }
                else if (sender.Equals(WeightKgInput))
                {
                    this.BindingContextTyped<HeightWeightViewModel>()?.UnitAppearing(HeightWeightViewModel.Unit.Kilograms);
                }
                else if (sender.Equals(WeightLbInput))
                {
                    this.BindingContextTyped<HeightWeightViewModel>()?.UnitAppearing(HeightWeightViewModel.Unit.Pounds);
                }
            }
        }

        public void CloseAndDisablePickers()
        {
            WeightKgInput.Unfocus();
            WeightLbInput.Unfocus();
            FtInput.Unfocus();
            CmInput.Unfocus();

            // Inputs are unfocused first, then disabled, and this class never re-enables them.
            CmInput.IsEnabled = false;
            WeightLbInput.IsEnabled = false;
            FtInput.IsEnabled = false;
            WeightKgInput.IsEnabled = false;
        }

        internal void UnfocusOnUnitPicker(object sender, FocusEventArgs e)
        {
            // This is reset whatever the sender, so any unfocus unblocks the button.
            CompletionButton.InputTransparent = false;
        }
    }
}
