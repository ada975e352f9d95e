/*
 * Builds the club detail page. The parameterless constructor passes a blank club id, the
 * one-argument constructor turns offers on, and the full constructor loads the XAML and sets a
 * ClubInfoViewModel, built from FuncHelper services, as the binding context. When offers are off
 * it restyles the amenities label and hides the offers skeleton. Each appearance reports a page
 * view to analytics.
 */
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Location = LORVINOR.Models.DTO.GALDALIN.MobileService.Location;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubInfoPage : ContentPageBase
    {
        // Named in no XAML of the page (its XAML holds no content): the amenities heading and the offers skeleton.
        readonly ExtendedLabel amenitiesLabelDetails = new ExtendedLabel();
        readonly View ListadoSkeleton = new ContentView();

        /// <summary>
        /// Chains to the one-argument constructor with Const.ClubGuid.BlankClubId, so offers are
        /// shown and in-club assistance join is off.
        /// </summary>
        public ClubInfoPage()
            :this(Const.ClubGuid.BlankClubId)
        { }

        public ClubInfoPage(string galdalinClubId)
            : this(galdalinClubId, true, false)
        { }

        public ClubInfoPage(string galdalinClubId, bool showOffers, bool isInClubAssistanceJoin)
        {
            InitializeComponent();

            // The view model starts loading in its own constructor whenever the id is not null or
            // empty, so data can arrive after this constructor returns.
            this.BindingContext = new ClubInfoViewModel(this, FuncHelper.BffGALDALIN(), FuncHelper.UserManager(), FuncHelper.FeatureAvailability(), FuncHelper.LocalizationService(), FuncHelper.AmenitiesService(), FuncHelper.DeviceService(), galdalinClubId, showOffers, isInClubAssistanceJoin);

            // Without offers, the heading gets another style and background, and the offers
            // placeholder is hidden because no offer list is loaded.
            if (!showOffers)
            {
                amenitiesLabelDetails.SetDynamicResource(Label.StyleProperty, ResourceKeys.Style_Heading3Orange);
                amenitiesLabelDetails.SetDynamicResource(Label.BackgroundProperty, ResourceKeys.Global_Colors_PrimaryPurple);
                ListadoSkeleton.IsVisible = false;
            }

        }

        /// <summary>
        /// Every cell the template creates is a new ExtendedViewCell wrapping a new ExtendedLabel.
        /// </summary>
        private static DataTemplate CreateLabelCellTemplate()
        {
            return new DataTemplate(() => new ExtendedViewCell { View = new ExtendedLabel() });
        }

        protected override void OnAppearing()
        {
            // The base call runs first, so ContentPageBase's appearing work happens before the
            // page view is tracked.
            base.OnAppearing();
            FuncHelper.AnalyticsService().TrackPage(ScreenNameConstants.ClubDetailPage);
        }
    }
}
