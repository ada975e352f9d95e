/*
 * Backs a screen of test and debug controls, exposing each action as an ICommand built through the
 * base class's LazyCommandInitializer around an ExtendedCommand. Most handlers only open a page,
 * either pushed or shown modally, through base-class navigation helpers. A few call shared
 * services from Dependencies: the upgrade-eligibility and referral checks show both a callback
 * result and a returned result as JSON in alert dialogs, push registration asks for permission
 * first, and cache clearing wipes the cache and two per-user key-value entries. The class keeps no
 * fields of its own, so every handler works only through Dependencies, KVPStore and the base
 * class.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.OSDepend;
using Xamarin.Forms;
using Xamarin.Essentials;
using LORVINOR.DTO;
using Newtonsoft.Json;
using Acr.UserDialogs;
using ZXing.Net.Mobile.Forms;
using LORVINOR.Forms.LiveWorkouts;
using Microsoft.AppCenter.Distribute;
using LORVINOR.Forms.Debug;
using LORVINOR.Forms.ClubInfo;

#pragma warning disable CS0618 // Suppress warnings for deprecated methods
namespace LORVINOR.Forms
{
    public class TemporaryControlsViewModel : ViewModelBase
    {
        /// <summary>
        /// The page is handed to ViewModelBase; this class adds no construction logic or state of
        /// its own.
        /// </summary>
        public TemporaryControlsViewModel(ContentPageBase page) : base(page)
        {
        }

        /// <summary>
        /// Each command getter passes a factory to LazyCommandInitializer, pairing a handler with
        /// this view model and a per-command name string; the meaning of the three trailing flags
        /// lives in ExtendedCommand.
        /// </summary>
        public ICommand ChooseAClubCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(ChooseAClubHandler, this, "TemporaryControlsViewModel.ChooseAClub", true, true, true));
        }

        public ICommand LinkMembershipCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(GoToLinkMembershipHandlerAsync, this, "TemporaryControlsViewModel.LinkMembership", true, true, true));
        }

        public ICommand EmailCongratsCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(GoToEmailCongratsHandlerAsync, this, "TemporaryControlsViewModel.EmailCongrats", true, true, true));
        }

        public ICommand DeepLinksTestCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(GoToDeepLinksTestHandlerAsync, this, "TemporaryControlsViewModel.DeepLinksTest", true, true, true));
        }

        public ICommand SendLogsCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(SendLogs, this, "TemporaryControlsViewModel.SendLogs", true, true, true));
        }

        public ICommand ClearCacheCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(ClearCache, this, "TemporaryControlsViewModel.ClearCache", true, true, true));
        }

        public ICommand CrashCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(Crash, this, "TemporaryControlsViewModel.Crash", true, true, true));
        }

        public ICommand EditProfileCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(EditProfileHandler, this, "TemporaryControlsViewModel.EditProfile", true, true, true));
        }

        public ICommand BlockedFeatureCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(BlockedFeatureCommandHandler, this, "TemporaryControlsViewModel.BlockedFeature", true, true, true));
        }

        public ICommand GotoTestPageCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(GoToTestPage, this, "TemporaryControlsViewModel.GoToTestPage", true, true, true));
        }

        public ICommand StylingPageCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(StylingPageHandler, this, "TemporaryControlsViewModel.StylingPage", true, true, true));
        }

        public ICommand RegisterForPushCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(RegisterForPushHandler, this, "TemporaryControlsViewModel.RegisterForPush", true, true, true));
        }

        public ICommand AppUpdateCommand => LazyCommandInitializer(() => new ExtendedCommand(GoToAppUpdateHandlerAsync, this, "TemporaryControlsViewModel.AppUpdate", true, true, true));

        public ICommand UpgradeEligibilityCommand => LazyCommandInitializer(() => new ExtendedCommand(CheckUpgradeAsync, this, "TemporaryControlsViewModel.UpgradeEligibility", true, true, true));

        public ICommand NetpulseCheckEmailCommand => LazyCommandInitializer(() => new ExtendedCommand(NetpulseCheckEmailHandler, this, "TemporaryControlsViewModel.NetpulseCheckEmail", true, true, true));

        public ICommand ShowSalesforceLogsCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowSalesforceLogsHandler, this, "TemporaryControlsViewModel.ShowSalesforceLogs", true, true, true));

        public ICommand InboxMessagesDebugSettingsCommand => LazyCommandInitializer(() => new ExtendedCommand(InboxMessagesDebugSettingsHandler, this, "TemporaryControlsViewModel.InboxMessagesDebugSettings", true, true, true));

        public ICommand CheckinHistoryDebugSettingsCommand => LazyCommandInitializer(() => new ExtendedCommand(CheckinHistoryDebugSettingsHandler, this, "TemporaryControlsViewModel.CheckinHistoryDebugSettings", true, true, true));

        public ICommand ScannerDebugCommand => LazyCommandInitializer(() => new ExtendedCommand(ScannerDebugHandler, this, "TemporaryControlsViewModel.ScannerDebug", true, true, true));

        /// <summary>
        /// The handler is an inline lambda rather than a named method, and it opens CrownMeter2Page
        /// despite the command's CrowdMeter2 name.
        /// </summary>
        public ICommand CrowdMeter2Command => LazyCommandInitializer(() =>
                                             new ExtendedCommand(
                                                 async () => {
                                                     await PushPageAsync(new CrownMeter2Page());
                                                 },
                                                 this,
                                                 "TemporaryControlsViewModel.CrowdMeter2",
                                                 true,
                                                 true,
                                                 true));

        public ICommand InClubJoinIndicatorDebugCommand => LazyCommandInitializer(() =>
                                             new ExtendedCommand(
                                                 async () => {
                                                     await PushPageAsync(new InClubJoinIndicator());
                                                 },
                                                 this,
                                                 "TemporaryControlsViewModel.InClubJoinIndicatorDebug",
                                                 true,
                                                 true,
                                                 true));

        /// <summary>
        /// This shows the check-email page modally with the UserMigration reason, whereas
        /// GoToEmailCongratsHandlerAsync pushes the same page type normally with VerifyEmail.
        /// </summary>
        private async Task NetpulseCheckEmailHandler()
        {
            await PushPageModalAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.UserMigration));
        }


        public ICommand GetReferralCommand => LazyCommandInitializer(() => new ExtendedCommand(GetReferral, this, "TemporaryControlsViewModel.GetReferral", true, true, true));

        public ICommand TestRemoteLayoutsCommand => LazyCommandInitializer(() => new ExtendedCommand(TestRemoteLayouts, this, "TemporaryControlsViewModel.TestRemoteLayoutsCommand", true, true, true));

        public ICommand TestDebouncingCommand => LazyCommandInitializer(() => new ExtendedCommand(async () => {
            await PushPageAsync(new CommandDebouncerTestPage());
        }, this, "TemporaryControlsViewModel.TestDebouncing", true, true, true));
        
        
        public ICommand YouTubeStreamCommand => LazyCommandInitializer(() => new ExtendedCommand(async () => {
            await PushPageAsync(new LORVINOR.Forms.LiveWorkouts.LiveWorkoutsPage());
        }, this, true, true, true));

        /// <summary>
        /// Shows two alerts: one raised from inside the CanUserUpgrade callback titled "From
        /// Service", and one for the awaited return value titled "From Cache". Both are serialized
        /// to JSON, so any response shape can be displayed without a custom view.
        /// </summary>
        private async Task CheckUpgradeAsync()
        {
            var result = await Dependencies.UserManager.CanUserUpgrade(async (clResponse) =>
            {
                await UserDialogs.Instance.AlertAsync(JsonConvert.SerializeObject(clResponse), $"From Service");
            });

            await UserDialogs.Instance.AlertAsync(JsonConvert.SerializeObject(result), $"From Cache");
        }

        private async Task GoToTestPage()
        {
            await PushPageAsync(new TestPage());
        }

        private async Task StylingPageHandler()
        {
            await PushPageAsync(new CommonStylingPage());
        }

        private async Task RegisterForPushHandler()
        {
            // Registration is attempted only when GetPermission(true) returns true; if it returns
            // false the method ends without any message. The plugin call runs inside Task.Run, and
            // awaiting it finishes once that call returns.
            if(await Dependencies.NotificationService.GetPermission(true))
            await Task.Run(() =>
            {
                Plugin.PushNotification.CrossPushNotification.Current.RegisterForPushNotifications();
            });
        }

        private async Task ChooseAClubHandler()
        {
            // JoinFlow mode opens the club chooser as it would appear during joining.
            await PushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow));
        }

        private async Task EditProfileHandler()
        {
            // The intro page is wrapped in its own transparent navigation page, with the bar text
            // colour taken from the global light text colour resource, and the wrapper is shown
            // modally.
            await PushPageModalAsync(new TransparentNavigationPage(new IntroEditProfilePage()) { BarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight) });
        }

        private async Task BlockedFeatureCommandHandler()
        {
            // The page gets the blocked-feature tag image and a false second argument, then is
            // pushed normally.
            var page = new BlockedFeaturePage(ImageResourceExtension.GetImageNamed("blocked-feature-tag.png"),false);
            await PushPageAsync(page);
        }

        private async Task GoToLinkMembershipHandlerAsync()
        {
            // Instead of opening a page directly, this runs the join state machine, starting at
            // its ClaimEmailMobile page with a null second argument.
            await Dependencies.StateMachine.Run(new JoinState(JoinState.StartupPage.ClaimEmailMobile, null));
        }

        private async Task GoToEmailCongratsHandlerAsync()
        {
            await PushPageAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.VerifyEmail));
        }

        private async Task GoToDeepLinksTestHandlerAsync()
        {
            await PushPageAsync(new DeepLinksTestPage());
        }
        private async Task SendLogs()
        {
            // The whole log file is read into one string and shown on screen; nothing is
            // transmitted anywhere.
            var toDisplay = Logger.Current.GetLogFileContents();

            // The page is built in code with no XAML; the ScrollView lets a long log scroll, and
            // the small font size of 10 fits more lines on screen.
            var logPage = new ContentPageBase
            {
                Content = new ScrollView()
                {
                    Content = new Label()
                    {
                        Text = toDisplay,
                        FontSize = 10
                    },
                    Padding = 8
                }
            };

            await PushPageAsync(logPage);
        }

        /// <summary>
        /// This needs a signed-in user, because it reads UserDetails.User.GaldalinUserId twice. The two
        /// key removals are not awaited, so the method returns before they finish.
        /// </summary>
        private void ClearCache()
        {
            // The cache is cleared synchronously first; the two per-user key removals after it are
            // only started.
            Dependencies.Caching.ClearAll();
            KVPStore.RemoveValueAsync(GetUpgradeStatusKVPKey(Dependencies.UserManager.UserDetails.User.GaldalinUserId)).DoNotAwait();
            KVPStore.RemoveValueAsync(GetUpgradeTimestampKVPKey(Dependencies.UserManager.UserDetails.User.GaldalinUserId)).DoNotAwait();
        }

        /// <summary>
        /// Builds a per-user key; for example, a user id "abc" gives "UpgradeRequestTimestamp_abc".
        /// </summary>
        private string GetUpgradeTimestampKVPKey(string galdalinUserId)
        {
            return $"UpgradeRequestTimestamp_{galdalinUserId}";
        }

        private string GetUpgradeStatusKVPKey(string galdalinUserId)
        {
            // Same scheme as the timestamp key; for example, a user id "abc" gives
            // "UpgradeRequestStatus_abc".
            return $"UpgradeRequestStatus_{galdalinUserId}";
        }

        private void Crash()
        {
        }

        /// <summary>
        /// Pushes the upgrade page normally, not modally.
        /// </summary>
        private async Task GoToAppUpdateHandlerAsync()
        {
            await PushPageAsync(new UpgradePage());
        }

        private async Task TestRemoteLayouts() {
            await PushPageAsync(new RemoteLayoutTestPage());
        }

        private async Task GetReferral()
        {
            // The callback receives the fresh service data (the cache is read first, then fetched).
            // The returned value is reported separately below as the cache result.
            var response = await Dependencies.GALDALINServices.GetReferralsForUser(async (obj) =>
            {
                // A null Data counts as a failure even when Error is null; in that case
                // SerializeObject(null) produces the text "null" in the alert.
                if (obj.Error != null || obj.Data == null)
                {
                    await UserDialogs.Instance.AlertAsync(JsonConvert.SerializeObject(obj.Error), "Service Error");
                }
                else
                {
                    // The share request is marshalled onto the main thread, so the share sheet
                    // opens from the UI thread whatever thread runs the callback.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The shared text puts the referral code on the first line, followed by
                        // the full referral data as JSON.
                        await Share.RequestAsync(new ShareTextRequest
                        {
                            Title = @"Refer a friend",
                            Subject = "Referral subject",
                            Text = $"Referal Code: {obj.Data.ReferralCode}\n" + JsonConvert.SerializeObject(obj.Data),
                            Uri = "https://www.gymclub.example"
                        });
                    });


                }

            });

            // Applies the same failure test to the returned response, checking Result instead of
            // Data; on success the Result is shown as JSON.
            if (response.Error != null || response.Result == null)
            {
                await UserDialogs.Instance.AlertAsync(JsonConvert.SerializeObject(response.Error), "Cache Error");
            }
            else
            {
                await UserDialogs.Instance.AlertAsync(JsonConvert.SerializeObject(response.Result), "Service Response");
            }
        }

        /// <summary>
        /// Each remaining handler pushes its debug page normally, with no arguments and no result
        /// handling.
        /// </summary>
        private async Task ShowSalesforceLogsHandler()
        {
            await PushPageAsync(new SalesforceLogsPage());
        }
        private async Task InboxMessagesDebugSettingsHandler()
        {
            await PushPageAsync(new InboxMessagesDebugSettingsPage());
        }
        private async Task CheckinHistoryDebugSettingsHandler()
        {
            await PushPageAsync(new CheckinHistoryDebugSettingsPage());
        }
        private async Task ScannerDebugHandler()
        {
            await PushPageAsync(new ScannerDebugPage());
        }
    }
}
#pragma warning restore CS0618 // Re-enable warnings
