/*
 * Code-behind for a subscription page that stacks a remote view above optional custom content and
 * can float an overlay over both. CustomContent is wrapped in a scroll view placed at index 1 of
 * the root stack. Overlay goes into the absolute layout, with its vertical offset bound to that
 * child's Y so it follows the content's top edge. When the window insets or the content size
 * change, the height is split between the two scroll views so the remote view keeps at least the
 * top inset plus MinimumRemoteViewHeight.
 */
using System;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseSubscriptionPage
    {
        const int MinimumRemoteViewHeight = 40;
        View _overlay;
        double _remoteViewMinimumHeight;
        ScrollView _customContentScrollView;
        
        public BaseSubscriptionPage()
        {
            InitializeComponent();
            NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            NavigationBarBGColor = Color.Transparent;
        }

        public View Overlay
        {
            set
            {
                RootAbsoluteLayout.Children.Add(value);
                _overlay = value;

                SetupOverlayOffsetViaBinding();
            }
        }

        void SetupOverlayOffsetViaBinding()
        {
            // The two setters can run in either order. The binding is made only once both an
            // overlay and a second stack child exist, so whichever setter completes the pair
            // creates it.
            if (_overlay != null && RootStackLayout.Children.Count > 1)
            {
                _overlay.SetBinding(VisualElement.TranslationYProperty,
                    new Binding("Y", source: RootStackLayout.Children[1]));
            }
        }

        public View CustomContent
        {
            set
            {
                _customContentScrollView = new ScrollView {Content = value, AutomationId = "ContentScrollView", VerticalOptions = LayoutOptions.FillAndExpand};
                _customContentScrollView.SizeChanged += OnCustomContentScrollViewSizeChanged;
                RootStackLayout.Children.Insert(1, _customContentScrollView);
                
                SetupOverlayOffsetViaBinding();
            }
        }

        void OnCustomContentScrollViewSizeChanged(object sender, EventArgs e)
        {
            var scrollView = (ScrollView) sender;
            CalculateViewsHeights(RemoteScrollView, scrollView, _remoteViewMinimumHeight);
        }

        void CalculateViewsHeights(ScrollView remoteScrollView, ScrollView contentScrollView, double remoteViewMinimumHeight)
        {
            // Resizes only when all of these hold: insets have set a minimum, the remote scroll
            // view has no height request yet (it stays negative until set below), the content
            // overflows its scroll view, and the remote view is still taller than the minimum.
            if (contentScrollView != null &&
                remoteViewMinimumHeight > 0 &&
                RemoteScrollView.HeightRequest < 0 &&
                contentScrollView.Width > 0 &&
                contentScrollView.Height > 0 &&
                contentScrollView.Height < contentScrollView.Content.Height &&
                RemoteView.Height > remoteViewMinimumHeight)
            {
                var rootStackLayout = RootStackLayout;
                var freeSpaceForRemoteContent = rootStackLayout.Height - remoteViewMinimumHeight;
                
                // Example: a top inset of 24 gives a minimum of 64, and a root height of 800
                // leaves 736 free. Content 900 tall is capped at 736, leaving the remote view 64.
                // Content 500 tall gets 500, leaving the remote view 300.
                contentScrollView.HeightRequest = contentScrollView.Content.Height < freeSpaceForRemoteContent
                    ? contentScrollView.Content.Height 
                    : freeSpaceForRemoteContent;
                    
                remoteScrollView.HeightRequest = rootStackLayout.Height - contentScrollView.HeightRequest;
                // Puts the remote content back at its top after the resize.
                remoteScrollView.ScrollToAsync(0, 0, false);
            }
        }
        
        public string RemoteViewXamlPropertyName
        {
            get => RemoteView.RemoteXamlPropertyName;
            set => RemoteView.RemoteXamlPropertyName = value;
        }

        public string RemoteViewTrackingName
        {
            get => RemoteView.TrackingName;
            set => RemoteView.TrackingName = value;
        }

        protected override void OnWindowInsetsChanged(Thickness inset)
        {
            base.OnWindowInsetsChanged(inset);

            // Until this runs the minimum is zero, which stops CalculateViewsHeights from resizing
            // anything.
            _remoteViewMinimumHeight = inset.Top + MinimumRemoteViewHeight;
            CalculateViewsHeights(RemoteScrollView, _customContentScrollView, _remoteViewMinimumHeight);
        }

        async void OnRemoveReviewScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            // Any scroll away from the top is undone at once, so the scroll view raising this
            // event stays pinned at its top.
            if (e.ScrollY != 0)
            {
                if (sender is ScrollView scrollView)
                {
                    await scrollView.ScrollToAsync(0, 0, false);
                }
            }
        }
    }
}
