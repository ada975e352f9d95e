using LORVINOR.Utilities;
using LORVINOR.Models;
using LORVINOR.OSDepend;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class UpgradeMembershipPage : ContentPageBase
    {
    }
}
