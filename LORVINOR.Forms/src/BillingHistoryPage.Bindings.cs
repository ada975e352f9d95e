/*
 * Defines, for the billing history page, one shared Binding per view model property so page
 * elements can be attached to BillingHistoryViewModel by path. Using nameof keeps each path in
 * step with the property name when a property is renamed. Because the fields are static, every
 * instance of the page reuses the same Binding objects.
 */
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Interaction logic for BillingHistoryPage.xaml
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillingHistoryPage : ContentPageBase
    {
        // View model bindings used by the page layout.
        private static readonly Binding BackCommandBinding =
            new Binding(nameof(BillingHistoryViewModel.BackCommand));

        /// <summary>
        /// TwoWay lets changes made on the page flow back into the view model, not just from the
        /// view model to the page.
        /// </summary>
        private static readonly Binding StartDateBorderBinding =
            new Binding(nameof(BillingHistoryViewModel.StartDateBorder), BindingMode.TwoWay);

        private static readonly Binding StartDateBinding =
            new Binding(nameof(BillingHistoryViewModel.StartDate), BindingMode.TwoWay);

        private static readonly Binding EndDateBorderBinding =
            new Binding(nameof(BillingHistoryViewModel.EndDateBorder), BindingMode.TwoWay);

        private static readonly Binding EndDateBinding =
            new Binding(nameof(BillingHistoryViewModel.EndDate), BindingMode.TwoWay);

        private static readonly Binding IsVisibleWarningBinding =
            new Binding(nameof(BillingHistoryViewModel.IsVisibleWarning), BindingMode.TwoWay);

        /// <summary>
        /// With no mode given, the target property's default binding mode applies.
        /// </summary>
        private static readonly Binding ShareCommandBinding =
            new Binding(nameof(BillingHistoryViewModel.ShareCommand));

        private static readonly Binding HasDataToShareBinding =
            new Binding(nameof(BillingHistoryViewModel.HasDataToShare));

        private static readonly Binding IsDataLoadingBinding =
            new Binding(nameof(BillingHistoryViewModel.IsDataLoading));

        /// <summary>
        /// TwoWay, like the date and warning bindings above.
        /// </summary>
        private static readonly Binding IsReportSharingBinding =
            new Binding(nameof(BillingHistoryViewModel.IsReportSharing), BindingMode.TwoWay);
    }
}
