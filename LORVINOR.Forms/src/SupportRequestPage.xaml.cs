/*
 * Builds a support page bound to a view model given this page, a permission service and optional
 * metadata, and zeroes the bottom window inset.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class SupportRequestPage : ContentPageBase
    {
        SupportRequestViewModel supportRequestViewModel;

        //Metadata as parameter
        public SupportRequestPage(Dictionary<string, string> metadata = null)
        {
            supportRequestViewModel = new SupportRequestViewModel(this, Core.Dependencies.Get<IPermissionService>(), metadata);
            // The binding context is set before InitializeComponent, so XAML bindings find the
            // view model as the page loads.
            BindingContext = supportRequestViewModel;
            InitializeComponent();
        }

        protected override void OnWindowInsetsChanged(Thickness inset)
        {
            // Only the bottom side is cleared; the base method still receives the top and side
            // insets unchanged.
            inset.Bottom = 0;
            base.OnWindowInsetsChanged(inset);
        }
    }
}
