/*
 * List cell whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyReferralsListCell : ExtendedViewCell
    {
        public MyReferralsListCell()
        {
            // Builds the XAML-declared view tree; named elements exist only after this.
            InitializeComponent();
        }
    }
}
