/*
 * Fallback strategy that shows NoKeyTagCheckInView, which is built from the page alone. The
 * context creates one whenever a membership type has no mapped service.
 */
using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class DefaultNoKeytagService : KeytagServiceBase
    {
        private readonly IUserManager _userManager;

        public override KeyTagBaseView GetView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            // The view model argument is ignored. The key tag that SetBackgroundView copies into
            // its view model never reaches this view.
            return new NoKeyTagCheckInView(page);
        }

        public override void SetBackgroundView(ContentPageBase contentPage, ContentView backgroundView, ContentView view)
        {
            MainCheckInViewModel _mainCheckInMemberViewModel = GetMainCheckInViewModel(contentPage);
            _mainCheckInMemberViewModel.KeyTag = _userManager?.UserKeyTag;
            backgroundView.Content = GetView(_mainCheckInMemberViewModel, contentPage);
            view.Opacity = 0;
        }

        public DefaultNoKeytagService(IUserManager userManager)
        {
            _userManager = userManager;
        }
    }
}
