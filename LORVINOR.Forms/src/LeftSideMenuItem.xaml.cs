/*
 * Expands and collapses a side-menu entry's submenu by animating the SubMenuRow height between 0
 * and a height computed from the item count, while fading the submenu through the view model's
 * UpdateSubMenuVisibility. Taps arrive through the bound view model's ExpandEventHandler and
 * toggle IsExpanded. Changes to the item collection resize the row while it is open. Each path
 * builds the Animation objects first, then calls CommitAnimation, which relies on _viewModel being
 * set by OnBindingContextChanged.
 */
using System;
using System.Collections.Specialized;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeftSideMenuItem : Grid
    {
        readonly double _subMenuTopMargin = 10;
        readonly double _subMenuBottomMargin = 9;
        readonly double _labelHeght = 50;
        /// <summary>
        /// Reassigned in the constructor: 350 ms on iOS, 450 ms elsewhere.
        /// </summary>
        readonly uint _animationSpeed = 350;
        /// <summary>
        /// Never assigned, so it stays 0 and the fade runs between 0 and _endOpacity.
        /// </summary>
        readonly double _startOpacity;
        readonly double _endOpacity = 1;
        readonly string _animationName = "LeftSideMenuAnimation";
        readonly string _animationOpacityName = "TextOpacityAnimation";

        readonly ImageSource _arrowUp;
        readonly ImageSource _arrowDown;

        GroupedMenuItemViewModel _viewModel;
        Animation _animation;
        Animation _opacityAnimation;

        /// <summary>
        /// Height from the most recent tap, used as the start height when the collection changes.
        /// </summary>
        double _lastSubMenuHeight;

        public LeftSideMenuItem()
        {
            InitializeComponent();

            _arrowUp = "resource://LORVINOR.Forms.Resources.SvgImages.ic_arrow_up.svg";
            _arrowDown = "resource://LORVINOR.Forms.Resources.SvgImages.ic_arrow_down.svg";

            if (Device.RuntimePlatform == Device.iOS)
                _animationSpeed = 350;
            else
                _animationSpeed = 450;
        }

        void MenuItemTapped(object sender, EventArgs e)
        {
            var viewModel = BindingContext as GroupedMenuItemViewModel;
            if (viewModel != null)
            {
                // Calculate new Height
                var animationHeight = _lastSubMenuHeight = GetSubMenuHeight(viewModel.MenuItems.Count);

                // With no items, the tap is ignored entirely, so IsExpanded and the arrow stay
                // unchanged.
                if (viewModel.MenuItems.Count > 0)
                {
                    // Toggled first, so the new state picks the direction: expanding grows from 0,
                    // collapsing shrinks to 0.
                    viewModel.IsExpanded = !viewModel.IsExpanded;
                    if (viewModel.IsExpanded)
                    {
                        // Move Down
                        _animation = new Animation(obj => {
                            SubMenuRow.Height = obj;
                        }, 0, animationHeight, Easing.SinInOut);
                        _opacityAnimation =
                            new Animation(obj => viewModel.UpdateSubMenuVisibility(obj), _startOpacity, _endOpacity, Easing.SinInOut);
                        viewModel.ArrowImage = _arrowUp;
                    }
                    else 
                    {
                        // Move Up
                        _animation = new Animation(obj => {
                            SubMenuRow.Height = obj;
                        }, animationHeight, 0, Easing.SinInOut);
                        _opacityAnimation =
                            new Animation(obj => viewModel.UpdateSubMenuVisibility(obj), _endOpacity, _startOpacity, Easing.SinInOut);
                        viewModel.ArrowImage = _arrowDown;
                    }

                    // A view model with Animation off gets length 0, so the row snaps to its final
                    // height.
                    var animationTime = viewModel.Animation ? _animationSpeed : 0;
                    CommitAnimation(animationTime);
                }
            }
        }

        double GetSubMenuHeight(int itemsCount)
        {
            if (itemsCount == 0)
                return 0;
            // Two label rows per item plus both margins; for example, 3 items give 3 * 50 + 10 + 9
            // = 169.
            return itemsCount * _labelHeght + _subMenuTopMargin + _subMenuBottomMargin;
        }

        void CommitAnimation(uint animationTime = 0)
        {
            // A zero time falls back to the stored view model's Animation flag. That way the
            // collection-change path, which passes nothing, still uses the platform speed.
            animationTime = animationTime > 0 ? animationTime : (_viewModel.Animation ? _animationSpeed : 0);
            // Committing under a fixed name on this element replaces any running animation with
            // that name.
            _animation.Commit(this, _animationName, length: animationTime, easing: Easing.SinInOut);
            _opacityAnimation.Commit(this, _animationOpacityName, length: animationTime, easing: Easing.SinInOut);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is GroupedMenuItemViewModel viewModel)
            {
                // Only the first GroupedMenuItemViewModel is subscribed; a later binding context
                // is not hooked up.
                if (_viewModel == null)
                {
                    _viewModel = viewModel;
                    viewModel.ExpandEventHandler += MenuItemTapped;
                    viewModel.MenuItems.CollectionChanged += MenuItemsCollectionChanged;
                }
            }
        }

        void MenuItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only a GroupedListViewModel<MenuItemViewModel> sender is handled; other senders are
            // ignored.
            if (sender is GroupedListViewModel<MenuItemViewModel> menuItems)
            {
                var animationHeight = GetSubMenuHeight(menuItems.Count);
                // A collapsed submenu needs no resize, since its row stays at 0 until the next
                // tap.
                if (_viewModel.IsExpanded)
                {
                    // Only the height animation is rebuilt; CommitAnimation reuses the last
                    // opacity animation.
                    _animation = new Animation(obj => {
                        SubMenuRow.Height = obj;
                    }, _lastSubMenuHeight, animationHeight, Easing.SinInOut);
                    CommitAnimation();
                }
            }
        }
    }
}
