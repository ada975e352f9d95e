using LORVINOR.Core;
using LORVINOR.Core.Constants;
using LORVINOR.Core.Interfaces.ViewModels;
using LORVINOR.Core.Services;
using LORVINOR.Forms.Common.CustomRenderers;
using LORVINOR.UI;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubInfoPage : ContentPageBase
    {
        private readonly ClubInfoViewModel clubInfoViewModel;

        public ClubInfoPage(string galdalinClubId, bool showOffers, bool isInClubAssistanceJoin)
        {
            // This runs first so the XAML-built elements exist before this page is passed to the
            // view model.
            InitializeComponent();

            clubInfoViewModel = new ClubInfoViewModel(this,
                Dependencies.GALDALINServices,
                Dependencies.UserManager,
                Dependencies.FeatureAvailability,
                Dependencies.Get<ILocalizationService>(),
                Dependencies.Get<IAmenitiesService>(),
                Dependencies.Get<IDeviceService>(),
                galdalinClubId,
                showOffers,
                isInClubAssistanceJoin);

            BindingContext = clubInfoViewModel;

            NavigationBarBGColor = Color.Transparent;

            // The tracking name depends only on showOffers. The in-club joining flag does not
            // change it.
            ScreenNameForTrackingOverride = showOffers ? "ClubDetailsWithOffers" : "ClubDetailsWithoutOffers";
        }
    }
}
