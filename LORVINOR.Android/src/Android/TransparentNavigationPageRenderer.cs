/*
 * Android navigation renderer for TransparentNavigationPage. It keeps the toolbar's background,
 * text and back icon in step with the current page and coordinates pushes and pops with an
 * enclosing BottomNavPage's tab bar. It listens to the navigation element's PropertyChanged,
 * hooked on element change or attach and unhooked on detach. It also listens to the current page's
 * PropertyChanged, so bar-related property changes are reapplied straight away.
 * pagesHaveToolbarsStack holds one bar-visibility flag per page: pushes and inserts add a flag and
 * pops remove one, and animated transitions read it so the bar does not jump mid-animation. Layout
 * stretches content children over the whole area, overlapping the toolbar.
 */
using System.Linq;
using System.Threading.Tasks;

using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.Graphics.Drawable;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;
using Android.App;
using Android.Graphics;
using Android.Content;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Xamarin.Forms.Platform.Android.FastRenderers;
using Xamarin.Forms.Internals;
using LORVINOR.Forms;
using Plugin.CurrentActivity;
using System.Collections.Generic;
using LORVINOR.Utilities;

using Color = Xamarin.Forms.Color;
using View = Android.Views.View;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;

namespace LORVINOR.Android
{
    public partial class TransparentNavigationPageRenderer : NavigationPageRenderer
    {
        /// <summary>
        /// The page whose PropertyChanged is hooked to LastPage_PropertyChanged; UpdateCurrentPage
        /// swaps it.
        /// </summary>
        Page currentSetPage;

        /// <summary>
        /// Cached toolbar, filled by the child-added handler, GetToolbar or UpdateBackIcon.
        /// </summary>
        Toolbar toolbar;

        private TransparentNavigationPage TransparentNavigationPage => Element as TransparentNavigationPage;

        /// <summary>
        /// Cast assumes the current activity is a FormsAppCompatActivity.
        /// </summary>
        private FragmentManager FragManager =>
            ((FormsAppCompatActivity)CrossCurrentActivity.Current.Activity).SupportFragmentManager;

        /// <summary>
        /// Never changed from 0, so "root" always means the bottom of the navigation stack.
        /// </summary>
        private int _rootPageIndex = 0;

        /// <summary>
        /// One entry per page, true when that page shows the navigation bar; the top belongs to the
        /// page being shown or pushed.
        /// </summary>
        private Stack<bool> pagesHaveToolbarsStack = new Stack<bool>();

        /// <summary>
        /// Element whose PropertyChanged is hooked, kept so the handler can be removed exactly
        /// once.
        /// </summary>
        private NavigationPage lastKnownElement;

        /// <summary>
        /// Transition length in milliseconds, written by the TransitionDuration setter.
        /// </summary>
        private long animationDuration = 400L;

        public TransparentNavigationPageRenderer(Context context):base(context)
        {
            // The toolbar arrives as a child view, so its height can only be read once it is
            // added.
            ChildViewAdded += Handle_ChildViewAdded;
        }

        private void Handle_ChildViewAdded(object sender, ChildViewAddedEventArgs e)
        {
            var child = e.Child;
            
            if (child is Toolbar tool)
            {
                // Converts the toolbar's pixel height to device-independent units; for example, a
                // MinimumHeight of 168 px at density 3 gives 56.
                SetPageBackgroundAppearence((Element as TransparentNavigationPage).CurrentPage);
                toolbar = e.Child as Toolbar;
                float density = Context.Resources.DisplayMetrics.Density;

                (Element as TransparentNavigationPage).NavigationBarHeight = toolbar.MinimumHeight / density;
            }

        }

        protected override void OnElementChanged(ElementChangedEventArgs<NavigationPage> e)
        {
            base .OnElementChanged(e);

            if (e.OldElement != null)
            {
                ((INavigationPageController)e.OldElement).InsertPageBeforeRequested -= OnInsertPageBeforeRequested;
                e.OldElement.PropertyChanged -= Element_PropertyChanged;
                lastKnownElement = null;
            }

            if (e.NewElement != null)
            {
                // Removes a handler that OnAttachedToWindow may already have attached, so the
                // element is never subscribed twice.
                if (lastKnownElement != null)
                {
                    lastKnownElement.PropertyChanged -= Element_PropertyChanged;
                }

                ((INavigationPageController)e.NewElement).InsertPageBeforeRequested += OnInsertPageBeforeRequested;
                lastKnownElement = e.NewElement;
                UpdateCurrentPage(Element.CurrentPage);
                e.NewElement.PropertyChanged += Element_PropertyChanged;
            }
        }

        void OnInsertPageBeforeRequested(object sender, NavigationRequestedEventArgs e)
        {
            // Inserted pages push a flag too, so the stack stays one entry per page;
            // ContentPageBase uses its inverted HidesNavigationBar and other pages use the
            // attached HasNavigationBar value.
            if(e.Page is ContentPageBase cpBase)
            {
                pagesHaveToolbarsStack.Push(!cpBase.HidesNavigationBar);
            }
            else
            {
                pagesHaveToolbarsStack.Push(NavigationPage.GetHasNavigationBar(e.Page));
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Detaching clears lastKnownElement, so reattaching subscribes again.
            if (lastKnownElement == null && Element != null)
            {
                lastKnownElement = Element;
                lastKnownElement.PropertyChanged += Element_PropertyChanged;
            }
            SetupPage(GetCurrentPage());
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            if (lastKnownElement != null)
            {
                lastKnownElement.PropertyChanged -= Element_PropertyChanged;
                lastKnownElement = null;
            }
        }

        Page GetCurrentPage()
        {
            if(Element != null && Element != null)
            {
                return Element.CurrentPage;
            }

            return null;
        }

        void Element_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of CurrentPage triggers a rehook and restyle.
            if (e.PropertyName == NavigationPage.CurrentPageProperty.PropertyName)
            {
                UpdateCurrentPage(Element.CurrentPage);
            }
        }

        void UpdateCurrentPage(Page page)
        {
            // The old page is unhooked before the new one is hooked, so only one page's changes
            // are followed at a time.
            if(currentSetPage != null)
            {
                currentSetPage.PropertyChanged -= LastPage_PropertyChanged;
            }

            if(page != null)
            {
                currentSetPage = page;
                currentSetPage.PropertyChanged += LastPage_PropertyChanged;
            }

            SetupPage(currentSetPage);
        }

        void LastPage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Either bar-background property reapplies the background; text colour or font changes
            // reapply the text appearance instead.
            if (e.PropertyName == NavigationPage.BarBackgroundColorProperty.PropertyName || e.PropertyName == ContentPageBase.NavigationBarBGColorProperty.PropertyName)
            {
                SetPageBackgroundAppearence(sender as Page);
            }

            else if (e.PropertyName == NavigationPage.BarTextColorProperty.PropertyName ||
                     e.PropertyName == ContentPageBase.NavigationBarTextColorProperty.PropertyName ||
                     e.PropertyName == TransparentNavigationPage.FontNameProperty.PropertyName)
            {
                SetupPageTextAppearence(sender as Page);
            }
        }

        void SetupPage(Page page)
        {
            if(page == null || Element == null)
            {
                return;
            }

            // Background, then text, then back-icon colour; the icon colour may fall back to the
            // element's BarTextColor.
            SetPageBackgroundAppearence(page);
            SetupPageTextAppearence(page);
            UpdateBackIconColor(page);
        }

        void SetPageBackgroundAppearence(Page page)
        {
            if (page == null || Element == null)
            {
                return;
            }

            // A page colour of Default falls back to the navigation page's DefaultBackgroundColor.
            var color = TransparentNavigationPage.GetBackgroundColor(page);

            if (color == Color.Default)
            {
                color = (Element as TransparentNavigationPage).DefaultBackgroundColor;
            }

            Element.BarBackgroundColor = color;

        }

        /// <summary>
        /// Returns the cached toolbar, or else the first Toolbar child, which it caches; returns
        /// null when there is none.
        /// </summary>
        Toolbar GetToolbar()
        {
            if (toolbar != null)
            {
                return toolbar;
            }

            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child is Toolbar toolbar)
                {
                    this.toolbar = toolbar;
                    return toolbar;
                }
            }

            return null;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // The container area is given in device-independent units, and IgnoresContainerArea
            // false makes the page lay out within it.
            double height = b - t;

            Page element = Element;

            element.IgnoresContainerArea = false;

            element.ContainerArea = new Rectangle(0.0, 0.0, this.Context.FromPixels(r - l), this.Context.FromPixels(height));
            // The flag is true only while base.OnLayout runs and is cleared straight after.
            TransparentNavigationPage.IgnoreLayoutChange = true;
            base.OnLayout(changed, l, t, r, b);
            TransparentNavigationPage.IgnoreLayoutChange = false;
            for (int index = 0; index < this.ChildCount; ++index)
            {

                View child = GetChildAt(index);

                // Every non-toolbar child is laid out from the origin to (r, b), replacing the
                // base placement, so page content extends under the toolbar.
                if (!(child is Toolbar))
                {
                    child.Layout(0, 0, r, b);
                }
            }
            // The back icon is reapplied on every layout pass.
            UpdateBackIcon(GetCurrentPage());
        }


        /// <summary>
        /// For pushes, enter/exit play forward and pop_enter/pop_exit play when the transaction is
        /// reversed; non-push transactions swap the pairs so they play the pop animations.
        /// </summary>
        protected override void SetupPageTransition(FragmentTransaction transaction, bool isPush)
        {
            if (isPush)
            {
                transaction.SetCustomAnimations(Resource.Animation.enter, Resource.Animation.exit, Resource.Animation.pop_enter, Resource.Animation.pop_exit);
            }
            else
            {
                transaction.SetCustomAnimations(Resource.Animation.pop_enter, Resource.Animation.pop_exit, Resource.Animation.enter, Resource.Animation.exit);
            }
        }

        protected async override Task<bool> OnPushAsync(Page view, bool animated)
        {
            // Pages other than ContentPageBase only record their bar flag and skip the bottom-bar
            // handling.
            if (!(view is ContentPageBase))
            {
                pagesHaveToolbarsStack.Push(NavigationPage.GetHasNavigationBar(view));

                return await base.OnPushAsync(view, animated);
            }

            ContentPageBase pageBase = view as ContentPageBase;

            var bottomBarPage = Element.FindParent<BottomNavPage>();

            // The tab bar is shown or hidden according to the pushed page's HideBottomBar before
            // the transition starts.
            bottomBarPage?.ToggleTabBarVisibility(BottomNavPage.GetHideBottomBar(pageBase));

            if (!animated)
            {
                pagesHaveToolbarsStack.Push(!pageBase.HidesNavigationBar);
                return await base.OnPushAsync(view, animated);
            }
            else
            {
                // During an animated push, the new page first takes the previous page's bar state
                // (the current top) and switches to its own after 300 ms. For example, pushing a
                // bar-hiding page from a page with a bar keeps the bar during the animation and
                // then hides it.
                NavigationPage.SetHasNavigationBar(view, pagesHaveToolbarsStack.Peek());
                pagesHaveToolbarsStack.Push(!pageBase.HidesNavigationBar);

                var result = await base.OnPushAsync(view, animated);

                await Task.Delay(300);

                NavigationPage.SetHasNavigationBar(view, !pageBase.HidesNavigationBar);

                (Element as TransparentNavigationPage)?.NotifyCurrentPageChanged();
                return result;
            }
        }

        protected async override Task<bool> OnPopViewAsync(Page page, bool animated)
        {
            // Drops the leaving page's flag, so the top now describes the page being returned to.
            pagesHaveToolbarsStack.Pop();

            // The navigation stack still holds the leaving page here, so Count - 2 is the
            // destination page.
            ToggleBottomBarOnPageToView();

            if (!animated)
            {
                (Element?.CurrentPage as ContentPageBase)?.SendNavigationBarBackButtonClicked();

                return await base.OnPopViewAsync(page, animated);
            }
            else if(FragManager.Fragments.Count > 2 && Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // On Lollipop and later, with more than two fragments, the animated pop waits 100
                // ms first.
                await Task.Delay(100);
            }

            // When the destination hides the bar, the leaving page loses its bar before the
            // animation so both match.
            if (!pagesHaveToolbarsStack.Peek())
            {
                NavigationPage.SetHasNavigationBar(page, pagesHaveToolbarsStack.Peek());
            }

            (Element?.CurrentPage as ContentPageBase)?.SendNavigationBarBackButtonClicked();

            var result = await base.OnPopViewAsync(page, animated);

            (Element as TransparentNavigationPage)?.NotifyCurrentPageChanged();
            
            return result;
        }

        /// <summary>
        /// With root set, the root page decides the tab bar's visibility. Otherwise the page below
        /// the top decides: a stack of 3 uses index 1. When Count - 2 is negative, as with a single
        /// page, it falls back to the root.
        /// </summary>
        void ToggleBottomBarOnPageToView(bool root = false)
        {
            var bottomBarPage = Element.FindParent<BottomNavPage>();

            if (bottomBarPage != null)
            {
                var pageStack = Element.Navigation.NavigationStack;
                var pageToUse = root ? _rootPageIndex : pageStack.Count - 2;

                if (pageToUse >= 0)
                {
                    var pageNow = pageStack[pageToUse].GetCurrentPage();

                    if (pageNow != null)
                    {
                        bottomBarPage.ToggleTabBarVisibility(BottomNavPage.GetHideBottomBar(pageNow));
                    }
                }
                else
                {
                    var pageNow = pageStack[_rootPageIndex].GetCurrentPage();

                    if (pageNow != null)
                    {
                        bottomBarPage.ToggleTabBarVisibility(BottomNavPage.GetHideBottomBar(pageNow));
                    }
                }
            }
        }

        protected async override Task<bool> OnPopToRootAsync(Page view, bool animated)
        {
            // Stack.ToArray lists the entries top first, so the last element is the root page's
            // flag; the stack is then reset to that single entry.
            var currentNavBarState = pagesHaveToolbarsStack.ToArray()[pagesHaveToolbarsStack.Count - 1];

            pagesHaveToolbarsStack.Clear();
            pagesHaveToolbarsStack.Push(currentNavBarState);

            ToggleBottomBarOnPageToView(true);

            return await base.OnPopToRootAsync(view, animated);

        }

        /// <summary>
        /// On Lollipop and later the duration is animationDuration plus 100, so the default 400
        /// gives 500. The setter stores its value even on older versions, where the getter returns
        /// the base value instead.
        /// </summary>
        protected override int TransitionDuration
        {
            get
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    return (int)animationDuration + 100;
                }

                return base.TransitionDuration;
            }

            set
            {
                animationDuration = value;
            }
        }

        void UpdateBackIcon(Page page)
        {
            Activity activity;
            // Without a cached toolbar, the activity's action_bar view is used.
            if (toolbar == null)
            {
                activity = Context as Activity;

                if (activity != null)
                {
                    toolbar = activity.FindViewById<Toolbar>(Resource.Id.action_bar);
                }
            }

            var customImage = TransparentNavigationPage.GetBackButtonIcon(page) as FileImageSource;

            // A custom icon replaces the current one only when it is a file image and the toolbar
            // currently shows a DrawerArrowDrawable; the file name is looked up as a drawable in
            // the app package.
            if (customImage != null)
            {
                if (toolbar?.NavigationIcon is DrawerArrowDrawable)
                {
                    var tag = Resources.GetIdentifier(customImage.File, "drawable", Context.PackageName);
                    toolbar.NavigationIcon = ContextCompat.GetDrawable(Context, tag);

                    // The new drawable is tinted straight away.
                    UpdateBackIconColor(page);
                }
            }
        }

        void UpdateBackIconColor(Page page)
        {
            if(toolbar?.NavigationIcon != null)
            {
                // Drawer-arrow icons are left as they are. Any other icon has its filter cleared
                // and is then tinted SrcIn with the page's IconColor, or with the bar text colour
                // when IconColor is Default.
                if (!(toolbar?.NavigationIcon is DrawerArrowDrawable))
                {
                    toolbar.NavigationIcon.ClearColorFilter();

                    var iconColor = NavigationPage.GetIconColor(page);

                    toolbar.NavigationIcon.SetColorFilter((iconColor.IsDefault ? Element.BarTextColor : iconColor).ToAndroid(), PorterDuff.Mode.SrcIn);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the insert handler is removed here; the PropertyChanged handlers are
                // removed on detach and on element change.
                INavigationPageController navController = Element;

                if(navController != null)
                {
                    navController.InsertPageBeforeRequested -= OnInsertPageBeforeRequested;
                }
            }

            base.Dispose(disposing);
        }
    }
}
