/*
 * Supplies the check-in key tag for black card members. GetView logs the member barcode screen and
 * returns a BlackCardKeytagView. SetBackgroundView builds a new view model, copies the user's key
 * tag into it, puts the GetView result into the background container and hides the foreground
 * view.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class AnyBlackCardKeytagService : KeytagServiceBase
    {
        private readonly IUserManager _userManager;
        public override KeyTagBaseView GetView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            TrackScreen("BCMemberBarcodePage");

            return new BlackCardKeytagView(checkInViewModel, page);
        }

        public override void SetBackgroundView(ContentPageBase contentPage, ContentView backgroundView, ContentView view)
        {
            MainCheckInViewModel _mainCheckInMemberViewModel = GetMainCheckInViewModel(contentPage);
            // With a null user manager the null-conditional leaves KeyTag null instead of
            // throwing.
            _mainCheckInMemberViewModel.KeyTag = _userManager?.UserKeyTag;
            backgroundView.Content = GetView(_mainCheckInMemberViewModel, contentPage);
            view.Opacity = 0;
        }

        public AnyBlackCardKeytagService(IUserManager userManager)
        {
            _userManager = userManager;
        }
    }
}
