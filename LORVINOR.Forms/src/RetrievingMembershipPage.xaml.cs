/*
 * When the page appears, it sizes the bottom bar and sets the spinner's localized text. The height
 * is a platform base height (56 on Android, 49 otherwise) plus the bottom safe-area inset, which
 * is read only on iOS 11 or later. The setter raises a change notification so bound layout picks
 * up the new height.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{

    public partial class RetrievingMembershipPage : ContentPageBase
    {
        /// <summary>
        /// Starts at 49, the non-Android base, until OnAppearing recalculates it.
        /// </summary>
        private double bottomBarHeight = 49;

        public RetrievingMembershipPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            var padding = new Thickness();
            if (Device.RuntimePlatform.Equals("iOS") && DeviceInfo.Version.Major >= 11)
            {
                padding = this.On<iOS>().SafeAreaInsets();
            }
            
            // For example, an iOS device with a 34-point bottom inset gets 34 + 49 = 83.
            BottomBarHeight = padding.Bottom + BottomBarBaseHeight;
            
            SpinnerView.Text = LORVINOR.Forms.Resources.Strings.RetrieveMembershipSpinnerText;
        }

        private double BottomBarBaseHeight => Device.RuntimePlatform.Equals("Android") ? 56 : 49;

        public double BottomBarHeight
        {
            get { return bottomBarHeight; }
            set
            {
                bottomBarHeight = value;
                OnPropertyChanged();
            }
        }

    }
}
