using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Use this attribute on a <see cref="TutorialPageItem"/> to specify what tutorial it belongs to, and/or on a <see cref="TutorialTriggerInfo"/> to bind to that tutorial by ID.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class TutorialAttribute : System.Attribute
    {
        /// <summary>
        /// The ID of this tutorial.
        /// </summary>
        public string TutorialId { get; private set; }

        /// <summary>
        /// The name of the <see cref="IConfigurationProperties.Settings"/> property that controls whether this tutorial should appear.
        /// </summary>
        public string RemoteConfigSuppressionPropertyName { get; private set; }

        /// <summary>
        /// The class names of the <see cref="TutorialPageItem"/>s that should be displayed when this tutorial is displayed.
        /// </summary>
        public List<string> TutorialPageResourceIds { get; private set; }

        /// <summary>
        /// When set to true, this tutorial will always be shown the next time it is triggered, even if it shouldn't be hidden according to <see cref="RemoteConfigSuppressionPropertyName"/> or <see cref="KVPStore"/>.
        /// </summary>
        public bool AlwaysShow { get; set; } = false;

        /// <summary>
        /// Use this attribute on a <see cref="TutorialPageItem"/> to specify what tutorial it belongs to.
        /// </summary>
        /// <param name="tutorialId">The ID of the tutorial that this page belongs to.</param>
        /// <param name="remoteConfigSuppressionPropertyName">The name of the <see cref="IConfigurationProperties.Settings"/> property that controls whether this tutorial should appear.</param>
        /// <param name="tutorialPageResourceIds">The class names of the <see cref="TutorialPageItem"/>s that should be displayed when this tutorial is displayed.</param>
        public TutorialAttribute(string tutorialId, string remoteConfigSuppressionPropertyName, params string[] tutorialPageResourceIds)
        {
            this.TutorialId = tutorialId;
            this.RemoteConfigSuppressionPropertyName = remoteConfigSuppressionPropertyName;
            // With no page IDs passed, this is an empty list.
            this.TutorialPageResourceIds = tutorialPageResourceIds.ToList();
        }

        /// <summary>
        /// Returns whether the tutorial associated with this attribute should be displayed to the user or not.
        /// </summary>
        /// <returns>True when this tutorial should be displayed, false when it should not.</returns>
        public bool ShouldDisplay()
        {
            // If this tutorial is configured to always show, do that
            if (this.AlwaysShow)
            {
                return true;
            }

            // Check the config and see if we should show this tutorial or not
            if (GetRemoteConfigSuppressionFlagForIdentifier(this.RemoteConfigSuppressionPropertyName))
            {
                // Config is manually suppressing this tutorial, so don't show it
                return false;
            }

            // Checks run in this order: AlwaysShow, then remote suppression, then the stored
            // timestamp. Only a tutorial with no stored timestamp can reach the rate limiter.
            DateTimeOffset? tutorialDate = GetLastTutorialDisplayTimestamp(this.TutorialId);

            // If the tutorial was never displayed, display it for the user
            if (!tutorialDate.HasValue)
            {
                // Don't allow tutorials to show if another tutorial has been shown in the past 5 seconds (this is to save our asses from accidentally rapidly displaying tutorials in succession due to code flaws)
                // That being said, if some tutorials get blocked from this during this interval, they *will* get displayed later (if they pass all the other checks), but just maybe not right away
                return TaskLimiter.CheckIfNotExecutedWithinTimeframe("TutorialDisplayed", TimeSpan.FromSeconds(5), setExecutedTimestamp: true);
            }

            // Any recorded display, however old, keeps the tutorial hidden unless AlwaysShow is
            // set.
            return false;
        }

        /// <summary>
        /// Returns whether a tutorial should be suppressed or not.
        /// </summary>
        /// <param name="propertyName">The name of the <see cref="IConfigurationProperties.Settings"/> property that we're looking at.</param>
        /// <returns>True if the properies should be suppressed, false if not.</returns>
        public static bool GetRemoteConfigSuppressionFlagForIdentifier(string propertyName)
        {
            // Fails closed. A missing property, a non-bool value or an exception all count as
            // suppressed.
            try
            {
                // Reflects into IConfigurationProperties.Settings and retrieves the value of the specified property, ie dashboard/feed/library/progress workouts tutorials
                var (success, result) = AppConfiguration.Current.GetPropertyValue(propertyName);

                // The success flag is not consulted; only a boxed bool result decides the outcome.
                if (result is bool)
                {
                    return (bool)result;
                }
            }
            catch (Exception)
            {
                PFAssert.Fail($"Something went wrong when trying to determine whether to suppress tutorial '{propertyName}'");
            }

            // If something goes wrong with the logic, always suppress the tutorial, because we don't want to potentially
            // spam the user with already-seen tutorials.
            return true;
        }

        /// <summary>
        /// Returns a nullable timestamp for when a specified tutorial was last displayed to the user.
        /// </summary>
        /// <param name="tutorialId"></param>
        /// <returns></returns>
        public static DateTimeOffset? GetLastTutorialDisplayTimestamp(string tutorialId)
        {
            // Attempts to retrieve the value of the tutorial with the specified identifier
            var result = KVPStore.GetValue<DateTimeOffset>(GetKeyForTutorialId(tutorialId));

            // KVPStore.GetValue() calls GetValue which returns default(T) on failure
            // So in the failure case get returns default ie an absent value, we return null as there is no tutorial to show
            if (result == default(DateTimeOffset))
            {
                // default(DateTimeOffset) is also what a missing key returns, so a stored value
                // equal to it would read as never shown.
                return null;
            }

            // Otherwise return result
            return result;
        }

        /// <summary>
        /// Stores the current UTC time under the same key GetLastTutorialDisplayTimestamp reads.
        /// From then on, ShouldDisplay returns false for this ID unless AlwaysShow is set.
        /// </summary>
        public static async Task LogTutorialWasShown(string tutorialId)
        {
            await KVPStore.SetValueAsync(GetKeyForTutorialId(tutorialId), DateTimeOffset.UtcNow);
        }

        /// <summary>
        /// Called internally to generate keys for tutorials.
        /// </summary>
        private static string GetKeyForTutorialId(string tutorialId)
        {
            // Ensure we have been provided a valid ID
            PFAssert.IsTrue(!string.IsNullOrWhiteSpace(tutorialId), "TutorialId cannot be empty.");

            // return a key for an tutorialId
            return $"TutorialDisplayed_{tutorialId}";
        }
    }
}
