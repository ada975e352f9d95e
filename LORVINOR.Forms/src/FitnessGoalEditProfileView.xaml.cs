/*
 * Builds a XAML-defined view; the second constructor binds it to a given view model, while the
 * parameterless one leaves BindingContext to be inherited or set later.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public partial class FitnessGoalEditProfileView : ContentView
    {
        public FitnessGoalEditProfileView()
        {
            InitializeComponent();
        }

        public FitnessGoalEditProfileView(ViewModelBase viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;
        }
    }
}
