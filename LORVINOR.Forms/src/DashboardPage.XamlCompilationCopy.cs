using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.Resources;
namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : ContentPageBase
    {
    }
}
