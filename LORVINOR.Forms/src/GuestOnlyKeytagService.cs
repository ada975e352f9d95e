/*
 * Shows a guest either the unlocked barcode view or the locked view, and logs the matching screen
 * name. SetBackgroundView follows the same build-and-hide steps as the other key tag services.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class GuestOnlyKeytagService : KeytagServiceBase
    {
        private readonly IUserManager _userManager;
        public override KeyTagBaseView GetView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            // Only the unlocked flag is checked. IsShowHomeKeytag and IsBlackCardGuest play no
            // part here, and a null user manager throws.
            if (_userManager.UserHasUnlockedBarcode)
            {
                TrackScreen("BCGuestUnlockedPage");
                return new BCGuestUnlockedView(checkInViewModel, page);
            }

            TrackScreen("BCGuestLockedPage");
            return new BCGuestLockedView(checkInViewModel, page);
        }

        public override void SetBackgroundView(ContentPageBase contentPage, ContentView backgroundView, ContentView view)
        {
            MainCheckInViewModel _mainCheckInMemberViewModel = GetMainCheckInViewModel(contentPage);
            _mainCheckInMemberViewModel.KeyTag = _userManager?.UserKeyTag;
            backgroundView.Content = GetView(_mainCheckInMemberViewModel, contentPage);
            view.Opacity = 0;
        }

        public GuestOnlyKeytagService(IUserManager userManager)
        {
            _userManager = userManager;
        }
    }
}
