/*
 * A list cell whose visual layout is defined in XAML and compiled at build time.
 */
using LORVINOR.Core.Interfaces;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.BlackCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BCMemberGuestsListCell : ExtendedViewCell
    {
        public BCMemberGuestsListCell()
        {
            // Builds the controls defined in XAML; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
