/*
 * Code-behind for a view whose XAML markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class CallToActionWrapperView : ExtendedContentView
  {
    public CallToActionWrapperView()
    {
      // Builds the child elements declared in the XAML.
      InitializeComponent();
    }
  }
}
