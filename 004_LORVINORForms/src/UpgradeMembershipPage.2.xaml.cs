using LORVINOR.Utilities;
using LORVINOR.Extensions;
using LORVINOR.Models;
using LORVINOR.OSDepend;
using LORVINOR.Resources;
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
