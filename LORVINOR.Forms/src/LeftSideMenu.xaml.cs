/*
 * Builds the side menu page, whose grouped menu list comes from a bindable layout template and
 * whose view model is built from app dependencies. On creation, all submenus are collapsed and the
 * scroll is reset to the top. While the page is visible, user detail changes refresh the menu
 * items and upgrade availability, and size changes of the menu stack scroll any expanded group
 * into view. Both handlers are attached in OnAppearing and detached in OnDisappearing so they stay
 * paired.
 */
using System.Linq;
using FFImageLoading.Svg.Forms;
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.Upgrade;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class LeftSideMenu : ContentPageBase
    {
        LeftSideMenuViewModel _viewModel;

        public LeftSideMenuViewModel ViewModel
        {
            set
            {
                // Assigning the field and BindingContext together keeps XAML bindings and code
                // that reads _viewModel on the same instance.
                BindingContext = _viewModel = value;
            }
            get => _viewModel;
        }

        public LeftSideMenu()
        {
            InitializeComponent();
            BindableLayout.SetItemTemplate(MainMenuStack, CreateGroupedMenuItemTemplate());
            ViewModel = new LeftSideMenuViewModel(this, Dependencies.AppInboxService, Dependencies.GALDALINServices, Dependencies.Get<IResourceService>(), Dependencies.FeatureAvailability, Dependencies.UserManager, AppConfiguration.Current, Dependencies.Get<IEssentialsService>(), Dependencies.AppBadgeService, Dependencies.DeepLinkService, Dependencies.Get<IDeviceService>(), Dependencies.Get<IWatchService>(), Dependencies.Get<IMembershipUpgradeHandler>() ,Dependencies.Get<IHeaderManageable>(), Dependencies.Get<IPermissionService>());
            // Must run after ViewModel is set, because RefreshMenuState dereferences _viewModel
            // without a null check.
            RefreshMenuState();
        }

        private void MainMenuStack_SizeChanged(object sender, System.EventArgs e)
        {
            if (sender is StackLayout stackLayout)
            {
                // ToList takes a snapshot, so the loop works on a fixed copy of the children.
                foreach (var subMenuItem in stackLayout.Children.ToList())
                {
                    if (subMenuItem.BindingContext is GroupedMenuItemViewModel viewModel && viewModel.IsExpanded)
                    {
                        // The scroll is not awaited, so the handler returns at once and each
                        // expanded item starts its own scroll.
                        MainScroll.ScrollToAsync(subMenuItem, ScrollToPosition.Start, true);
                    }
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel?.OnAppearing();
            Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;
            MainMenuStack.SizeChanged += MainMenuStack_SizeChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ViewModel?.OnDisappearing();
            Dependencies.UserManager.UserDetailsChanged -= UserManager_UserDetailsChanged;
            MainMenuStack.SizeChanged -= MainMenuStack_SizeChanged;
        }

        void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
        {
            // The event can be raised off the UI thread, so the refresh is marshalled to the main
            // thread before touching bound menu state.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (_viewModel != null)
                {
                    _viewModel.RefreshMenuItems();
                    await _viewModel.GetUpgradeAvailability();
                }

            });
        }

        protected override void OnWindowInsetsChanged(Thickness inset)
        {
            // The spacer takes the top inset height so the menu content starts below that inset.
            TopSpacerBox.HeightRequest = inset.Top;
        }

        public void RefreshMenuState()
        {
            _viewModel.CollapseAllSubMenu(_viewModel.MenuItems, false);
            MainScroll.ScrollToAsync(0, 0, false);
        }

    }
}
