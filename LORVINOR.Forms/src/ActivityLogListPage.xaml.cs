/*
 * Shows an activity log page whose tab strip follows the view model's current tab, and hides the
 * keyboard when the user interacts elsewhere. The constructor creates the view model, makes it the
 * binding context and binds the page's CurrentTab to its CurrentTab. Each change of that property,
 * and each BeforeAppearing, selects the tab at the view model's CurrentTabIndex in TabGrid.
 * Showing the toast or tapping the activity list first dismisses the keyboard if the search entry
 * has focus.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static LORVINOR.Core.Dependencies;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityLogListPage : ContentPageBase
    {
        private readonly IKeyboardHelperService _keyboardHelperService;

        private readonly ActivityLogListViewModel _viewModel;
        
        public static readonly BindableProperty CurrentTabProperty = BindableProperty.Create(
            nameof(CurrentTab), typeof(WorkoutPlaceTab), typeof(ActivityLogListPage),
            null, BindingMode.OneWay, null, CurrentTabChangedHandler);

        public WorkoutPlaceTab CurrentTab
        {
            get => (WorkoutPlaceTab) GetValue(CurrentTabProperty);
            set => SetValue(CurrentTabProperty, value);
        }

        /// <summary>
        /// The new value is ignored and the index is read from the view model, so CurrentTabIndex
        /// must already match the changed CurrentTab when this runs.
        /// </summary>
        private static async void CurrentTabChangedHandler(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is ActivityLogListPage page))
                return;
            var index = page._viewModel.CurrentTabIndex;
            page.TabGrid.SetTabItemSelected(index);
        }

        public ActivityLogListPage(IKeyboardHelperService keyboardHelperService)
        {
            _viewModel = new ActivityLogListViewModel(this, GALDALINServices, UserManager, EssentialsService);
            // The binding context is set before InitializeComponent, so XAML bindings resolve
            // against the view model from the start.
            BindingContext = _viewModel;
            this.InitializeComponent();
            NavigationBarBGColor = Color.Transparent;
            // This binding makes view model tab changes flow one way into the page and trigger
            // CurrentTabChangedHandler.
            this.SetBinding(CurrentTabProperty, "CurrentTab");
            _keyboardHelperService = keyboardHelperService;
            
            /*
             * Carousel Accessibility is messed up.
             * It will read all of the items at once without paying attention to TabIndex.
             * So This is a hack to workaround that
             */
            ActivityCarousel.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
        }
        
        protected override void BeforeAppearing()
        {
            base.BeforeAppearing();
            // The changed handler fires only when the value changes, so the selection is
            // re-applied here each time the page is about to appear.
            TabGrid.SetTabItemSelected(_viewModel.CurrentTabIndex);
        }
        
        public async Task ShowToast()
        {
            ForceHideKeyboard();
            await ToastView.ShowAsToast(3000, 500);
        }
        
        private void ActivityListTappedHandler(object sender, EventArgs e)
        {
            ForceHideKeyboard();
        }

        private void ForceHideKeyboard()
        {
            // The keyboard service is called only while the search entry holds focus.
            if (SearchEntry.IsFocused)
            {
                _keyboardHelperService.ForceHideKeyboard();
            }
        }
    }
}
