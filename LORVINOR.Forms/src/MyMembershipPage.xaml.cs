/*
 * Builds the membership layout, creates a view model from services resolved through Dependencies
 * and binds the page to it. The first appearance starts the view model's initialization on a
 * background task, and every appearance reloads the profile image. While visible, the page reruns
 * initialization on the main thread whenever user details change.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class MyMembershipPage : ContentPageBase
    {
        /// <summary>
        /// Set true in the constructor and cleared on the first OnAppearing, so this path starts
        /// InitializeAsync once per page instance.
        /// </summary>
        bool firstAppear;
        private MyMembershipViewModel myMembershipViewModel;

        public MyMembershipPage()
        {
            firstAppear = true;
            
            InitializeComponent();
            // The membership's card and sections (CreateMembershipLayout) show once the loading template goes.
            ((ExtendedContentView)Content).Content = CreateMembershipLayout();

            myMembershipViewModel = new MyMembershipViewModel(this, Dependencies.Get<IAmenitiesService>(), Dependencies.UserManager, Dependencies.Get<IDeviceService>(), Dependencies.FeatureAvailability, Dependencies.Get<IMembershipUpgradeHandler>());
            BindingContext = myMembershipViewModel;

            NavigationBarBGColor = Color.Transparent;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed here and removed in OnDisappearing, so the page follows user changes each
            // time it is shown again.
            Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;

            if (firstAppear)
            {
                firstAppear = false;
                Task.Run(() => myMembershipViewModel.InitializeAsync()).ConfigureAwait(false);
            }

            // Runs on every appearance, including the first, without waiting for the background
            // initialization to finish.
            await myMembershipViewModel?.ReloadProfileImage();
        }

        protected override void OnDisappearing()
        {
            Dependencies.UserManager.UserDetailsChanged -= UserManager_UserDetailsChanged;
            base.OnDisappearing();
        }

        private void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
        {
            // Posts the reinitialization to the main thread before the view model refreshes.
            Device.BeginInvokeOnMainThread(async () => await myMembershipViewModel?.InitializeAsync());
        }
    }
}
