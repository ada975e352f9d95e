/*
 * Nested Apptentive helper inside the partial AnalyticsHelper. It groups string constants for
 * events and debug output with static tracking entry points: person properties by key and value,
 * method calls by name, and whether an interaction can be shown for an event. TrackDebug is
 * private and takes a prepared AnalyticsProperties set.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Extensions;

public static partial class AnalyticsHelper
{
    public static class Apptentive
    {
        #region Apptentive constants

        private const string RegisterKey = "Register";
        private const string MethodCalledValue = "Called";
        private const string EngageParameter = "Engage";

        private const string DebugLogTemplate = "[Apptentive] -";
        private const string EventName = "EventName";

        /// <summary>
        /// nameof makes the value the constant's own name, "IsInteractionCanBeShown", so renaming
        /// the constant changes the string.
        /// </summary>
        private const string
            IsInteractionCanBeShown = nameof(IsInteractionCanBeShown);

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TrackPersonProperty(string key, string value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TrackMethodCalled(string methodName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TrackIfInteractionCanBeShown(string eventName, bool isInteractionCanBeShown)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TrackDebug(AnalyticsProperties properties)
        {
        }
    }
}
