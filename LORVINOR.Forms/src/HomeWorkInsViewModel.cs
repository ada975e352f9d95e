/*
 * Supplies the text, visibility flags and commands for a home work-ins section. Every string is
 * read from the current app configuration, and the member or non-member variant is chosen from the
 * user manager's IsMember flag each time a property is read. The footer and workouts commands open
 * their matching URL in the default browser through the device service. The visibility flags are
 * computed from those same strings, so a blank configured value hides its block. Refreshing is
 * passed on to the parent call-to-action view model, which may be null.
 */
using System.Windows.Input;

using LORVINOR.Core;

namespace LORVINOR.Forms
{
    public class HomeWorkInsViewModel : ViewModelBase
    {
        /// <summary>
        /// May be null; each use guards with ?., so a missing parent hides refer-a-friend and makes
        /// ForceRefresh do nothing.
        /// </summary>
        private readonly CallToActionViewModel parentVM;
        private readonly IDeviceService _deviceService;

        public HomeWorkInsViewModel(ContentPageBase page, CallToActionViewModel parentVM, IDeviceService deviceService)
            : base(page)
        {
            this.parentVM = parentVM;
            _deviceService = deviceService;
        }

        /// <summary>
        /// The command name joins the class name and the action, giving
        /// "HomeWorkInsViewModel.FooterAction".
        /// </summary>
        public ICommand FooterActionCommand => LazyCommandInitializer(
            () =>
            {
                return new ExtendedCommand(
                    HandleFooterAction,
                    this,
                    nameof(HomeWorkInsViewModel) + ".FooterAction",
                    true,
                    true,
                    true
                );
            }

        );

        public ICommand WorkoutsCtaCommand => LazyCommandInitializer(
            () =>
            {
                return new ExtendedCommand(
                    HandleWorkoutsCta,
                    this,
                    nameof(HomeWorkInsViewModel) + ".WorkoutsCta",
                    true,
                    true,
                    true
                );
            }

        );


        public string HeaderText => AppConfiguration.Current.Get((x)=>x.Settings.HomeWorkInsHeaderText);

        public string EventTimesText => AppConfiguration.Current.Get(x => x.Settings.HomeWorkInsEventTimes);

        /// <summary>
        /// The variant follows member status at the moment of each read, not a value fixed when the
        /// view model is built.
        /// </summary>
        public string FooterDetailText => LORVINOR.Core.Dependencies.UserManager.IsMember ?
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsFooterDetailMember) :
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsFooterDetailNonMember);

        public string FooterPromptText => LORVINOR.Core.Dependencies.UserManager.IsMember ?
                        AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsFooterPromptMember) :
                        AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsFooterPromptNonMember);

        public string FooterActionUrl => LORVINOR.Core.Dependencies.UserManager.IsMember ?
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsFooterActionUrlMember) :
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsFooterActionUrlNonMember);

        public string WorkoutsDetailText => LORVINOR.Core.Dependencies.UserManager.IsMember ?
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsWorkoutsDetailMember) :
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsWorkoutsDetailNonMember);

        public string WorkoutsPromptText => LORVINOR.Core.Dependencies.UserManager.IsMember?
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsWorkoutsPromptMember) :
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsWorkoutsPromptNonMember);

        public string WorkoutsActionUrl => LORVINOR.Core.Dependencies.UserManager.IsMember ?
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsWorkoutsActionUrlMember) :
                AppConfiguration.Current.Get((x) => x.Settings.HomeWorkInsWorkoutsActionUrlNonMember);

        /// <summary>
        /// Refer-a-friend shows only when the footer is hidden and the parent reports it visible; a
        /// null parent counts as false.
        /// </summary>
        public bool ShowReferAFriend => !ShowHomeWorkInsFooter && (parentVM?.ReferAFriendVisible ?? false);
        
        /// <summary>
        /// Shows when the detail text is non-blank, or when both the prompt and the URL are; a
        /// prompt with a blank URL and a blank detail hides the footer.
        /// </summary>
        public bool ShowHomeWorkInsFooter => !string.IsNullOrWhiteSpace(FooterDetailText) ||
                                             (!string.IsNullOrWhiteSpace(FooterPromptText) && !string.IsNullOrWhiteSpace(FooterActionUrl));

        /// <summary>
        /// Needs both the prompt and the URL to be non-blank; the workouts detail text plays no
        /// part here.
        /// </summary>
        public bool ShowHomeWorkInsWorkoutsCta => !string.IsNullOrWhiteSpace(WorkoutsPromptText) && !string.IsNullOrWhiteSpace(WorkoutsActionUrl);

        /// <summary>
        /// Reads the URL at tap time, so it matches the member status at that moment.
        /// </summary>
        private void HandleFooterAction() {
            _deviceService.OpenWithDefaultBrowser(FooterActionUrl);
        }

        private void HandleWorkoutsCta() {
            _deviceService.OpenWithDefaultBrowser(WorkoutsActionUrl);
        }

        public void ForceRefresh()
        {
            parentVM?.ForceHomeWorkInsRefresh();
        }
    }
}
