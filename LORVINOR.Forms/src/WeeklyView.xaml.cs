/*
 * An absolute layout that loads its XAML in the constructor and exposes a category label height,
 * which scales a base of 46 by the bound view model's layout factor.
 */
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class WeeklyView : AbsoluteLayout
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WeeklyView()
        {
            InitializeComponent();
        }

        #region Styling

        public double CategoryLabelHeight
        {
            get
            {
                var viewModel = this.BindingContextTyped<ViewModelBase>();
                // With no typed view model, the unscaled 46 is used; a factor of 1.5 gives 69.
                if (viewModel == null) return 46;
                return viewModel.LayoutScalingFactor * 46;
            }
        }

        #endregion
    }
}
