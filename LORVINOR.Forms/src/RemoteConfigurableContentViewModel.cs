/*
 * Serves remotely configured content with bindable values and two link commands. The membership
 * flags, platform checks, culture and app version are read from their sources on each access, so
 * they are not cached here. Both commands are built through LazyCommandInitializer and run through
 * the stored execution delegate. The plain link command opens the URL as given. The external link
 * command first resolves the URL through a service and opens the result. Each link that is opened
 * is reported to analytics with the page's type name.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Core;
using static LORVINOR.Core.Dependencies;
using Xamarin.Forms;
using Xamarin.Essentials;
using LORVINOR.Models;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class RemoteConfigurableContentViewModel : ViewModelBase
    {
        private readonly IExecutionDelegate _executionDelegate;

        public RemoteConfigurableContentViewModel(ContentPageBase page, IExecutionDelegate executionDelegate)
            : base(page, null)
        {
            // The delegate is kept for the commands built below, which receive it when they are
            // first requested.
            _executionDelegate = executionDelegate;
        }

        #region Properties

        /// <summary>
        /// The override returns null rather than an instance of this type.
        /// </summary>
        public override RemoteConfigurableContentViewModel RemoteConfigurableProperties { get { return null; } }
        public bool IsMember => UserManager.IsMember;
        public bool IsWhiteCard => UserManager.IsClassicMember;
        public bool IsBlackCard => UserManager.IsBCMember;

        /// <summary>
        /// Exact, case-sensitive comparison with the platform name.
        /// </summary>
        public bool IsiOS => Device.RuntimePlatform.Equals("iOS");
        /// <summary>
        /// Uses the same exact comparison as IsiOS, so any other platform name makes both flags
        /// false.
        /// </summary>
        public bool IsAndroid => Device.RuntimePlatform.Equals("Android");


        public AvailableCulture CurrentCulture  => LocalizationService.CurrentCulture;

        /// <summary>
        /// The three membership flags go through this property, so each read reaches the user
        /// manager from Dependencies.
        /// </summary>
        public IUserManager UserManager => LORVINOR.Core.Dependencies.UserManager;

        public string AppVersion => AppInfo.VersionString;
        public string AppBuild => AppInfo.BuildString;

        #endregion
        #region Commands
        public System.Windows.Input.ICommand LinkExecutedCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand<string>(LinkExecutedHandler, _executionDelegate,
                    $"{nameof(RemoteConfigurableContentViewModel)}.LinkExecuted");
                });
            }
        }

        /// <summary>
        /// The click is tracked before the browser opens, using the URL exactly as given.
        /// </summary>
        private async Task LinkExecutedHandler(string url)
        {
            TrackUrl(url);
            DeviceService.OpenWithDefaultBrowser(url);
        }

        public System.Windows.Input.ICommand ExternalLinkExecutedCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    // The name string pairs this class's name with the action, matching the
                    // pattern of the plain link command.
                    return new ExtendedCommand<string>(ExternalLinkExecutedHandler, _executionDelegate,
                        $"{nameof(RemoteConfigurableContentViewModel)}.ExternalLinkExecuted");
                });
            }
        }

        /// <summary>
        /// The URL is resolved first. When the resolved link is empty, nothing is tracked or
        /// opened.
        /// </summary>
        private async Task ExternalLinkExecutedHandler(string url)
        {
            var externalLink = await GALDALINServices.GetExternalLink(url);
            // A null resolved link is skipped in the same way as an empty one, because
            // IsNullOrEmpty covers both.
            if (!string.IsNullOrEmpty(externalLink.Result))
            {
                // Tracks the URL as given, not the resolved link that is opened.
                TrackUrl(url);
                DeviceService.OpenWithDefaultBrowser(externalLink.Result);
            }
        }

        /// <summary>
        /// The screen is recorded as the page's runtime type name.
        /// </summary>
        private void TrackUrl(string url)
        {
            var properties = new AnalyticsProperties();
            properties.AddOrUpdate(Analytics.PropertyKeys.ScreenName, Page.GetType().Name);
            properties.AddOrUpdate(Analytics.PropertyKeys.LinkURL, url);
            Analytics.Current.TrackEvent(Analytics.EventKeys.RemoteContentLinkExecuted, properties);
        }
        #endregion
    }
}
