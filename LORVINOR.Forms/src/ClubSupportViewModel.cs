/*
 * Shows a home club's name, address and phone number on the club support page, and offers commands
 * to call the club, open the club chooser or open a support request form in the browser. The
 * constructor copies the club's details into bindable properties once. Each setter raises change
 * notifications only when the value actually differs. Commands are built lazily through the base
 * class on first access and send their work to the device service or to page navigation.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using static LORVINOR.Forms.ChooseAClubPage;

namespace LORVINOR.Forms
{
    public class ClubSupportViewModel : ViewModelBase
    {
        private readonly IDeviceService _deviceService;

        /// <summary>
        /// Kept only so ChooseAClub can open the chooser page in the same mode this page was
        /// created with.
        /// </summary>
        private ChooseAClubPage.ChooserMode mode;
        private string _clubName;
        private string _clubAddress;
        private string _clubPhoneNumber;

        public ClubSupportViewModel(ClubSupportPage page, IDeviceService deviceService, ChooseAClubPage.ChooserMode mode, BffExtendedClub homeClub) : base(page)
        {
            // The null-conditional reads below leave a property null instead of throwing when
            // homeClub, its location or its address is missing.
            LORVINOR.Utilities.PFAssert.IsTrue(homeClub != null, @"Home club must not be null.");
            _deviceService = deviceService;
            this.mode = mode;
            ClubName = homeClub?.Name;
            ClubAddress = homeClub?.Location?.Address?.FormatAddress();
            ClubPhoneNumber = homeClub?.Telephone;
        }

        public string ClubName
        {
            get => _clubName;
            set
            {
                if (_clubName == value)
                {
                    return;
                }
                _clubName = value;
                OnPropertyChanged(nameof(ClubName));
            }
        }

        public string ClubAddress
        {
            get => _clubAddress;
            set
            {
                if (_clubAddress == value)
                {
                    return;
                }
                _clubAddress = value;
                OnPropertyChanged(nameof(ClubAddress));
            }
        }

        public string ClubPhoneNumber
        {
            get => _clubPhoneNumber;
            set
            {
                if (_clubPhoneNumber == value)
                {
                    return;
                }
                _clubPhoneNumber = value;
                // Notifying CallCommand along with the number makes bindings re-read the command
                // whenever the number changes.
                OnPropertyChanged(nameof(CallCommand));
                OnPropertyChanged(nameof(ClubPhoneNumber));
            }
        }

        public ICommand CallCommand => LazyCommandInitializer(
            initializer: () => new ExtendedCommand(
                action: Call),
            name: nameof(CallCommand));

        public ICommand ChooseAClubCommand => LazyCommandInitializer(
            initializer: () => new ExtendedCommand(
                action: ChooseAClub),
            name: nameof(ChooseAClubCommand));

        public ICommand RequestFormCommand => LazyCommandInitializer(
            initializer: () => new ExtendedCommand(
                action: SubmitRequestForm),
            name: nameof(RequestFormCommand));

        private void Call()
        {
            // Dials whatever ClubPhoneNumber currently holds, which stays null when the club had
            // no telephone.
            _deviceService.MakeCall(ClubPhoneNumber);
        }

        private async Task ChooseAClub()
        {

            // Each call pushes a new chooser page rather than reusing an earlier one.
            await PushPageAsync(new ChooseAClubPage(mode, false));
        }

        private void SubmitRequestForm()
        {
            // The URL is read from the current configuration on every invocation rather than
            // cached when the view model is built.
            _deviceService.OpenWithDefaultBrowser(AppConfiguration.Current.Get(x => x.Settings.ClubSupportRequestFormUrl));
        }
    }
}
