using System.Xml.Serialization;
using LORVINOR.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class GALDALINWorkoutPage : ContentPageBase
    {
    }
}
