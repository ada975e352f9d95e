/*
 * Code-behind for a Xamarin.Forms view: the constructors build its XAML-defined controls, and one
 * also binds them to a supplied view model.
 */
namespace LORVINOR.Forms
{
  using Xamarin.Forms;
  using Xamarin.Forms.Xaml;

  public partial class FitnessExperienceEditProfileView : ContentView
  {
    #region Construction

    public FitnessExperienceEditProfileView()
    {
      InitializeComponent();
    }

    public FitnessExperienceEditProfileView(ViewModelBase viewModel)
    {
      this.InitializeComponent();

      // Set after InitializeComponent so the XAML bindings resolve against this view model; the
      // parameterless constructor instead leaves the context to be inherited or set later.
      this.BindingContext = viewModel;
    }

    #endregion
  }
}
