/*
 * Backs the page shown when the user cannot upgrade. The constructor reads a configured message,
 * creates a club capacity view model and starts loading the home club to fill it. That load is
 * fire-and-forget, so the constructor returns before any data arrives. If no home club comes back,
 * the view model shows the connection error popup instead.
 */
using System;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Forms.Upgrade
{
    public class MembershipNotEligibleUpgradeViewModel : ViewModelBase
    {
        private readonly IPFX _galdalinServices;

        public MembershipNotEligibleUpgradeViewModel(ContentPageBase pageBase, IDeviceService deviceService, IPFX galdalinServices, IAppConfiguration appConfiguration, IFeatureAvailability featureAvailability) : base(pageBase)
        {
            _galdalinServices = galdalinServices;

            MessageText = appConfiguration.Get(properties => properties.Settings.MembershipNotEligibleUpgradeMessageText);

            // The view model's own type name is passed as a string argument so the capacity view
            // model receives this caller's name.
            Info = new ClubCapacityInfoViewModel(pageBase, deviceService, nameof(MembershipNotEligibleUpgradeViewModel), galdalinServices, featureAvailability);

            LoadData();
        }

        public bool IsBusy { get; set; }

        public ClubCapacityInfoViewModel Info { get; }

        public string MessageText { get; set; }

        /// <summary>
        /// Info.LoadData runs only when a home club is returned; a null result leaves Info unfilled
        /// and shows the connection error popup.
        /// </summary>
        private async void LoadData()
        {
            var homeClub = await _galdalinServices.GetHomeClub(true);
            if (homeClub != null)
            {
                Info.LoadData(homeClub);
            }
            else
            {
                ShowConnectionErrorPopup();
            }
        }
    }
}
