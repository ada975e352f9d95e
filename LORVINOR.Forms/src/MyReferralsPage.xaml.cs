/*
 * Sizes an empty cell to fill the space under the header, recomputing its height whenever the
 * header resizes while the page is shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.Resources;
using System;
using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyReferralsPage : ContentPageBase
    {
        public double EmptyCellHeight
        {
            get
            {
                var height = Content.Height - Header.Height;

                // For example, content 600 and header 150 gives 450; an unmeasured header (0 or
                // less) gives 0.
                if (height < 0 || Header.Height <= 0)
                    height = 0;

                return height;
            }
        }

        public MyReferralsPage()
        {
            // Set before InitializeComponent so bindings created from the XAML already have their
            // context.
            BindingContext = new MyReferralsViewModel(this, Dependencies.GALDALINServices, Dependencies.FeatureAvailability, Dependencies.Get<IDialogService>(), Dependencies.Get<IResourceService>(), Dependencies.BffRemoteXamlService);
            InitializeComponent();
            NavigationBarBGColor = Color.Transparent;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Header.SizeChanged += UpdateEmptyCellHeight;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Pairs with the subscription in OnAppearing, so repeated appearances never stack
            // handlers.
            Header.SizeChanged -= UpdateEmptyCellHeight;
        }

        void UpdateEmptyCellHeight(object sender, EventArgs args)
        {
            // Bindings re-read the computed getter only when told it changed.
            OnPropertyChanged(nameof(EmptyCellHeight));
        }
    }
}
