/*
 * Chooses the classic plus key tag view and falls back to BCGuestUnlockedView under the same guest
 * conditions as the classic service. SetBackgroundView shows the chosen view behind a hidden
 * foreground view.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ClassicPlusKeytagService : KeytagServiceBase
    {
        private readonly IUserManager _userManager;

        public override KeyTagBaseView GetView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            // Unlike the null-conditional in SetBackgroundView, this dereference needs a non-null
            // user manager. A home key tag request (IsShowHomeKeytag) always gets
            // ClassicPlusKeytagView.
            if (_userManager.IsBlackCardGuest && _userManager.UserHasUnlockedBarcode && !IsShowHomeKeytag)
            {
                TrackScreen("BCGuestUnlockedPage");

                return new BCGuestUnlockedView(checkInViewModel, page);
            }

            return new ClassicPlusKeytagView(checkInViewModel, page);
        }

        public override void SetBackgroundView(ContentPageBase contentPage, ContentView backgroundView, ContentView view)
        {
            MainCheckInViewModel _mainCheckInMemberViewModel = GetMainCheckInViewModel(contentPage);
            _mainCheckInMemberViewModel.KeyTag = _userManager?.UserKeyTag;
            backgroundView.Content = GetView(_mainCheckInMemberViewModel, contentPage);
            view.Opacity = 0;
        }

        public ClassicPlusKeytagService(IUserManager userManager)
        {
            _userManager = userManager;
        }
    }
}
