/*
 * Partial page class bound to a XAML file; its constructor builds the page from that markup, and
 * CS0108 member-hiding warnings are silenced.
 */
#pragma warning disable 108
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using LORVINOR.Utilities;
using LORVINOR.OSDepend;
using FFImageLoading.Forms;


namespace LORVINOR.Forms
{
    [XamlFilePath("DashboardMenus/LeftSideMenu.xaml")]
    public partial class LeftSideMenu : ContentPageBase
    {

        public LeftSideMenu()
        {
            // Loads the XAML-declared elements, so named controls are set only after this call
            // returns.
            InitializeComponent();    
        }
      
    }
}
