/*
 * Reuses the unlocked-guest screen for a white card member: the button opens check-in, gets a new
 * label and hides the become-member text.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;

namespace LORVINOR.Forms
{
    public class BCGuestWhiteCardMemberUnlockedViewModel : BCGuestUnlockedViewModel
    {
        public BCGuestWhiteCardMemberUnlockedViewModel(ContentPageBase pageBase, BlackCardGuestModel guestModel, ILocalizationService localizationService) : base(
            pageBase, guestModel, localizationService)
        {
        }

        /// <summary>
        /// Replaces the base join-flow chooser; the inherited ButtonCommand runs this override.
        /// </summary>
        protected override async void ButtonHandlerAsync()
        {
            await PushPageAsync(new CheckInPage(false), true);
        }

        public override string ButtonName => Strings.View_My_Home_Club;

        public override bool IsBecomeMemberTextVisible => false;

    }
}
