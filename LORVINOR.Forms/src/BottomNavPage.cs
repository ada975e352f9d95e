/*
 * Tab page that will not stay on a disabled tab, offers an attached HideBottomBar flag for child
 * pages and a read-only IsTabBarHidden state, and relays tab-bar events through ITabBarController.
 * ToggleTabBarVisibility only broadcasts a request through TabBarVisibilityToggled. IsTabBarHidden
 * changes only when something calls the interface setter. When a tab holding a NavigationPage
 * becomes current, the ContentPageBase on top of that stack is notified.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Page = Xamarin.Forms.Page;
using WebView = Xamarin.Forms.WebView;

namespace LORVINOR.Forms
{
    public class BottomNavPage : Xamarin.Forms.TabbedPage, ITabBarController
    {
        /// <summary>
        /// Attached property stored on each Page. SetHideBottomBar and GetHideBottomBar wrap it and
        /// reject a null page with ArgumentNullException.
        /// </summary>
        public static readonly BindableProperty HideBottomBarProperty = BindableProperty.CreateAttached("HideBottomBar", typeof(bool), typeof(Page), default(bool));

        /// <summary>
        /// The key stays private, so outside code can read IsTabBarHidden but can write it only
        /// through the explicit ITabBarController implementation.
        /// </summary>
        static readonly BindablePropertyKey IsTabBarHiddenPropertyKey = BindableProperty.CreateReadOnly("IsTabBarHidden", typeof(bool), typeof(WebView), false);

        public static readonly BindableProperty IsTabBarHiddenProperty = IsTabBarHiddenPropertyKey.BindableProperty;

        Page lastKnownPage;

        public BottomNavPage()
        {
            On<Android>()
                .SetOffscreenPageLimit(5);          
        }

        bool ITabBarController.IsTabBarHidden
        {
            get => IsTabBarHidden;
            set => SetValue(IsTabBarHiddenPropertyKey, value);
        }

        public bool IsTabBarHidden => (bool)GetValue(IsTabBarHiddenProperty);


        public event EventHandler<bool> TabBarVisibilityToggled;

        public event EventHandler<Page> PageItemTapped;

        public static void SetHideBottomBar(Page page, bool value)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }
            page.SetValue(HideBottomBarProperty, value);
        }

        public static bool GetHideBottomBar(Page page)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }
            return (bool)page.GetValue(HideBottomBarProperty);
        }

        /// <summary>
        /// If the newly selected tab is disabled, selection goes back to the last enabled tab. If
        /// no enabled tab was seen before, the disabled tab stays current. The NavigationPage check
        /// then runs on whichever page ended up current.
        /// </summary>
        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            if (CurrentPage.IsEnabled)
            {
                lastKnownPage = CurrentPage;
            }
            else if (lastKnownPage != null)
            {
                CurrentPage = lastKnownPage;
            }

            if (CurrentPage is NavigationPage)
            {
                if (((NavigationPage)CurrentPage).CurrentPage is ContentPageBase)
                {
                    ContentPageBase page = ((NavigationPage)CurrentPage).CurrentPage as ContentPageBase;
                    page.OnAppearTabBarScreen();
                    page.ForceAndroidOnAppearing();
                }
            }
        }

        public void ToggleTabBarVisibility(bool hideBottomBar)
        {
            TabBarVisibilityToggled?.Invoke(this, hideBottomBar);
        }

        /// <summary>
        /// The overridable hook runs before external PageItemTapped subscribers.
        /// </summary>
        void ITabBarController.SendPageItemTapped(Page page)
        {
            OnPageItemTapped(page);
            PageItemTapped?.Invoke(this, page);
        }

        protected virtual void OnPageItemTapped(Page page)
        {
        }       
    }
}
