/*
 * Code-behind for a XAML-defined content view, whose only logic is building its layout from
 * markup.
 */
using System.Drawing;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.XAML_Extensions;
using FFImageLoading;
using FFImageLoading.Svg.Forms;
using Sharpnado.Presentation.Forms.RenderedViews;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;
using Path = Xamarin.Forms.Shapes.Path;

namespace LORVINOR.Forms.ReferAFriend
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReferAFriend_HasActivePromotionView : ContentView
    {
        public ReferAFriend_HasActivePromotionView()
        {
            // Builds the child elements from the XAML, which the attribute has compiled at build
            // time; any named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
