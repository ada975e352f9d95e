using System.Runtime.CompilerServices;
using FFImageLoading.Forms;
using LORVINOR.Forms.Utilities;
using LORVINOR.Forms.Utilities.Extensions;
using LORVINOR.OSDepend.Config;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Workouts.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutsMainPage : ContentPageBase
    {
    }
}
