using System.Xml.Serialization;
using LORVINOR.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class GALDALINWorkoutPage : ContentPageBase
    {
        // the named elements GALDALINWorkoutPage.Layout.cs's InitializeComponent sets
        private ContentPageBase GALDALINPredefinedWorkoutPage;
        /// <summary>
        /// These stay null until InitializeComponent assigns them, so nothing may read them before
        /// that call.
        /// </summary>
        private GradientBox Overlay;
        private ListView WorkoutsListView;
    }
}
