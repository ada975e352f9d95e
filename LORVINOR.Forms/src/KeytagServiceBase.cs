/*
 * Abstract strategy base for the membership-specific key tag services. Subclasses return a view
 * from GetView and mount it with SetBackgroundView. The static helpers log screen views to
 * analytics and build a new MainCheckInViewModel from services in Dependencies.
 */
using System;
using LORVINOR.Core;
using static LORVINOR.Core.Dependencies;
using LORVINOR.Forms.Upgrade;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public abstract class KeytagServiceBase
    {
        /// <summary>
        /// Set by KeytagServiceBaseContext just before GetView. It stays on the shared strategy
        /// instance until the next call sets it.
        /// </summary>
        public bool IsShowHomeKeytag { get; internal set; }
        public abstract KeyTagBaseView GetView(MainCheckInViewModel checkInViewModel, ContentPageBase page);
        public abstract void SetBackgroundView(ContentPageBase contentPage, ContentView backgroundView, ContentView view);

        /// <summary>
        /// If building the properties throws, the assertion fires but the screen is still tracked.
        /// The properties are then null, or lack the screen name if AddOrUpdate failed.
        /// </summary>
        public static void TrackScreen(string screenName)
        {
            AnalyticsProperties properties = null;
            try
            {
                properties = new AnalyticsProperties();

                properties.AddOrUpdate(Analytics.PropertyKeys.ScreenName, screenName);
            }
            catch (Exception)
            {
                PFAssert.Fail("Exception thrown while gathering analytics properties.");
            }

            Analytics.Current.TrackScreen(screenName, properties);
        }

        /// <summary>
        /// A new view model is built on every call, with services taken from the Dependencies
        /// locator. State set on one instance is not seen by later calls.
        /// </summary>
        public static MainCheckInViewModel GetMainCheckInViewModel(ContentPageBase contentPage)
        {
            return new MainCheckInViewModel(
                                            contentPage,
                                            Dependencies.UserManager,
                                    Get<ILocalizationService>(),
                                    Get<IAmenitiesService>(),
                                    Get<IDialogService>(),
                                    Get<IMembershipUpgradeHandler>(),
                                            Dependencies.FeatureAvailability);
        }
    }
}
