/*
 * Builds the club support page for the user's home club, looked up from the user manager's
 * membership. If there is no membership, the lookup returns null or it throws, it falls back to
 * the club chooser page in the same mode.
 */
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubSupportPage : ContentPageBase
    {
        #region -- Private Methods --
        /// <summary>
        /// Private, so pages are built only through CreatePage, which passes a non-null home club.
        /// </summary>
        private ClubSupportPage(ChooseAClubPage.ChooserMode mode, BffExtendedClub homeClub)
        {
            InitializeComponent();

            BindingContext = new ClubSupportViewModel
            (
                this,
                Dependencies.Get<IDeviceService>(),
                mode,
                homeClub
            );
        }
        #endregion


        #region -- Public Methods --
        public static async Task<ContentPageBase> CreatePage(ChooseAClubPage.ChooserMode mode)
        {
            try
            {
                if (Dependencies.UserManager.Membership != null)
                {
                    var homeClub = await Dependencies.GALDALINServices.GetClubInfo(Dependencies.UserManager.Membership.GaldalinClubId);
                    // A null club result falls through to the chooser fallback, the same as having
                    // no membership.
                    if (homeClub != null)
                    {
                        return new ClubSupportPage(mode, homeClub);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller still gets a page.
                Logger.Current.Error(ex);
            }
            return new ChooseAClubPage(mode, false);
        }
        #endregion
    }
}
