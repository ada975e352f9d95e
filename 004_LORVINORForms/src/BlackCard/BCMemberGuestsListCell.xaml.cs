using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Interfaces.BlackCard;
using LORVINOR.Utilities;
using LORVINOR.Utilities.EnumDefinitions;
using LORVINOR.Utilities.Logger;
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
            // Loads the XAML row; its tap and trash commands bind to the cell's parent's
            // BindingContext.
            InitializeComponent();
        }
    }
}
