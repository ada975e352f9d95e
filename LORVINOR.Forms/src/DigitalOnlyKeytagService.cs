/*
 * Shows the club trial key tag for digital-only members. It logs the trial screen on every GetView
 * call, and SetBackgroundView shows that view behind a hidden foreground view.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class DigitalOnlyKeytagService : KeytagServiceBase
    {
        private readonly IUserManager _userManager;
        public override KeyTagBaseView GetView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            // Each call logs a screen view, so SetBackgroundView and direct GetView calls are each
            // counted.
            TrackScreen("KeytagClubTrialPage");
            return new ClubTrialKeytagView(checkInViewModel, page);
        }

        public override void SetBackgroundView(ContentPageBase contentPage, ContentView backgroundView, ContentView view)
        {
            MainCheckInViewModel _mainCheckInMemberViewModel = GetMainCheckInViewModel(contentPage);
            _mainCheckInMemberViewModel.KeyTag = _userManager?.UserKeyTag;
            backgroundView.Content = GetView(_mainCheckInMemberViewModel, contentPage);
            view.Opacity = 0;
        }

        public DigitalOnlyKeytagService(IUserManager userManager)
        {
            _userManager = userManager;
        }
    }
}
