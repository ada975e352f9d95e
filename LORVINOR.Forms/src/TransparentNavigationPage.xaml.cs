/*
 * A navigation page that wraps a content page, takes its default text color, background color and
 * font from app resources, and lets its own size-driven layout be switched off. Attached
 * properties and static accessors store per-page font, back-button icon and bar colors, so each
 * pushed page can carry its own bar styling. Deep links go to the root page when it implements
 * IFlowController. Link blocking is decided by the topmost modal or the current page. Cleanup goes
 * through every page on the push stack.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using Xamarin.Essentials;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Page class to move application navigation bar for transparent one.
    /// </summary>
    public partial class TransparentNavigationPage : NavigationPage, ICleanupable, IFlowController
    {
        public TransparentNavigationPage(ContentPage page)
            : base(page)
        {
            InitializeComponent();
            Initialize(ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_Background_Light)); // When we use this init kind, we are using this page as native navigationBar transparent host
        }

        public TransparentNavigationPage(ContentPage page, Color initialBackgroundColor)
            : base(page)
        {
            InitializeComponent();
            Initialize(initialBackgroundColor); // When we use this page as Modal, we can decide the background color
        }

        #region - Static Methods -

        /// <summary>
        /// Adds a toolbar item that pops the modal stack, then wraps the page with the
        /// resource-colored constructor. The page must not be null, since its ToolbarItems are used
        /// without a check.
        /// </summary>
        public static TransparentNavigationPage WrapPageForModalDisplay(ContentPageBase page, string dismissalButtonText)
        {
            page.ToolbarItems.Add(new ToolbarItem(dismissalButtonText, null, async () =>
            {
                page?.Navigation?.PopModalAsync();
            }));
            return new TransparentNavigationPage(page);
        }

        /// <summary>
        /// Both constructors call this after InitializeComponent. The defaults come from resources,
        /// but the page's own BackgroundColor is the value passed in. DefaultBackgroundColor and
        /// BackgroundColor are therefore separate values.
        /// </summary>
        private void Initialize(Color initialBackgroundColor)
        {
            DefaultTextColor = (Color)ResourceHelper.Get(ResourceKeys.Global_Colors_TextDark_Primary);
            DefaultBackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            DefaultFontName = ResourceHelper.GetOnPlatform<string>(ResourceKeys.Global_Fonts_FontName_BodyBold);
            BackgroundColor = initialBackgroundColor;
        }

        #endregion - Static Methods -

        #region - Public Properties -

        public Thickness WindowInsets { get; set; }

        public double NavigationBarHeight { get; set; }

        /// <summary>
        /// When true, OnSizeAllocated skips the base call.
        /// </summary>
        public bool IgnoreLayoutChange { get; set; }

        public Color DefaultTextColor { get; set; }

        public Color DefaultBackgroundColor { get; set; }

        public string DefaultFontName { get; set; }

        public string FontName { get; set; }

        protected override void OnSizeAllocated(double width, double height)
        {
            // If the base call is skipped, child layout is not redone for this allocation, so
            // children keep their earlier bounds.
            if (!IgnoreLayoutChange)
            {
                base.OnSizeAllocated(width, height);
            }
        }

        #endregion - Public Properties -

        #region - Static Properties -

        /// <summary>
        /// The attached font is empty by default. A page read through GetFontName without a set
        /// value returns an empty string, not null.
        /// </summary>
        public static readonly BindableProperty FontNameProperty = BindableProperty.CreateAttached("FontName", typeof(string), typeof(TransparentNavigationPage), string.Empty);

        public static readonly BindableProperty BackButtonIconProperty = BindableProperty.CreateAttached("BackButtonIcon", typeof(ImageSource), typeof(Page), default(ImageSource));

        public static readonly BindableProperty HasNotificationBadgeProperty = BindableProperty.CreateAttached("HasNotificationBadge", typeof(bool), typeof(TransparentNavigationPage), false);
        #endregion - Static Properties -

        #region - Public Static fields -

        public static bool PreviewModeEnabled { get; set; }

        #endregion - Public Static fields -

        public bool HasNotificationBadge { get; set; }

        /// <summary>
        /// The tab's badge as the Android tab bar draws it: null for none, 0 for a dot.
        /// </summary>
        public int? NotificationBadge => HasNotificationBadge ? 0 : (int?)null;

        /// <summary>
        /// Raises a change notification for CurrentPage without changing the page. Listeners
        /// re-read the property they already have.
        /// </summary>
        public void NotifyCurrentPageChanged()
        {
            OnPropertyChanged(nameof(CurrentPage));
        }

        public static void SetFontName(Page page, string value)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            page.SetValue(FontNameProperty, value);
        }

        public static string GetFontName(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            return (string)page.GetValue(FontNameProperty);
        }

        /// <summary>
        /// Writes the NavigationPage bar background property on the given page, not the page's own
        /// BackgroundColor. It colors the bar while that page is shown.
        /// </summary>
        public static void SetBackgroundColor(Page page, Color value)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            page.SetValue(NavigationPage.BarBackgroundColorProperty, value);
        }

        public static Color GetBackgroundColor(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            return (Color)page.GetValue(NavigationPage.BarBackgroundColorProperty);
        }

        public static void SetBackButtonIcon(Page page, ImageSource source)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            page.SetValue(BackButtonIconProperty, source);
        }

        public static ImageSource GetBackButtonIcon(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            return (ImageSource)page.GetValue(BackButtonIconProperty);
        }

        /// <summary>
        /// Uses the NavigationPage bar text property, in the same way as the background setter
        /// above.
        /// </summary>
        public static void SetNavTextColor(Page page, Color value)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            page.SetValue(NavigationPage.BarTextColorProperty, value);
        }

        public static Color GetNavTextColor(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            return (Color)page.GetValue(NavigationPage.BarTextColorProperty);
        }

        /// <summary>
        /// Goes through Navigation.NavigationStack in order from root to top. Pages that are only
        /// on the modal stack are not visited here.
        /// </summary>
        public void Cleanup()
        {
            foreach (var p in Navigation.NavigationStack)
            {
                p.CleanupPage();
            }
        }

        /// <summary>
        /// When the root page does not implement IFlowController, this finishes at once with false.
        /// Otherwise the root's own task is returned unchanged.
        /// </summary>
        public Task<bool> HandleLink(LinkIntent data)
        {
            if (!(RootPage is IFlowController))
            {
                return Task.FromResult(false);
            }

            var controller = RootPage as IFlowController;
            return controller?.HandleLink(data);
        }

        /// <summary>
        /// Picks the page that would receive a link. The last entry of the modal stack is used if
        /// there is one; otherwise CurrentPage is used.
        /// </summary>
        public bool BlockLink()
        {
            Page currentPage;
            if (Navigation.ModalStack.Any())
            {
                currentPage = Navigation.ModalStack.Last();
            }
            else
            {
                currentPage = CurrentPage;
            }

            // If the top modal is this page itself, as when it was shown through
            // WrapPageForModalDisplay, its own CurrentPage is used instead.
            if (currentPage == this)
            {
                currentPage = CurrentPage;
            }

            // A page that does not implement IFlowController never blocks, so the result is false.
            return currentPage is IFlowController && (currentPage as IFlowController).BlockLink();
        }
    }
}
