/*
 * Wraps the Branch SDK in a lazily created, process-wide singleton that starts the Branch session,
 * forwards events and turns an opened deep link into app navigation. Initialize passes this object
 * to BranchAndroid.Init as the session callback, and Branch later calls back into
 * SessionRequestError or InitSessionComplete. The _isInitialized flag ties these together:
 * Initialize and InitSessionComplete set it, while a throwing Init or a session error clears it.
 * Both SendEvent overloads drop events while the flag is false.
 */
using System;
using System.Diagnostics;
using Android.Content;
using BranchXamarinSDK;
using LORVINOR.Core;
using LORVINOR.Forms;
using LORVINOR.Utilities;

namespace LORVINOR.OSDepend.Android
{
    public class BranchIOWrapper : IBranchBUOSessionInterface
    {
        /// <summary>
        /// Created on the first read of Instance; the private constructor makes this the only
        /// instance.
        /// </summary>
        private static BranchIOWrapper _instance;
        private static readonly object _lockObj = new object();
        private bool _isInitialized;

        private BranchIOWrapper()
        {
        }

        public static BranchIOWrapper Instance
        {
            get
            {
                // Locking on every read means concurrent first reads still create just one
                // wrapper.
                lock (_lockObj)
                {
                    return _instance ?? (_instance = new BranchIOWrapper());
                }
            }
        }

        public void Initialize(Context context)
        {
            try
            {
                // Verbose Branch logging is turned on only when a debugger is attached.
                if (Debugger.IsAttached)
                {
                    Branch.Debug = true;
                }

                var key = LORVINOR.Core.Environment.BranchIOKey;
                BranchAndroid.Init(context, key, this);
                _isInitialized = true;
            }
            catch
            {
                // Any exception from Init is swallowed and leaves the wrapper uninitialised, so
                // later events are silently dropped.
                _isInitialized = false;
            }
        }

        public void GetAutoInstance(Context context)
        {
            try
            {
                // Failures are reported to analytics instead of propagating to the caller.
                BranchAndroid.GetAutoInstance(context);
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
            }
        }

        public void SessionRequestError(BranchError error)
        {
            var ex = new Exception($"BranchIO initialization fail: {error.ErrorMessage}, code: {error.ErrorCode}");
            Analytics.Current.TrackException(ex);
            Logger.Current.Fatal($"BranchIO initialization fail: {error.ErrorMessage}, code: {error.ErrorCode}");
            // Clears the flag even if Initialize had set it, so later SendEvent calls become
            // no-ops.
            _isInitialized = false;
        }

        public void SendEvent(BranchEvent @event)
        {
            // Events sent before a session is up, or after an error, are discarded, not queued.
            if (_isInitialized)
            {
                ((Branch) BranchAndroid.getInstance()).SendEvent(@event);
            }
        }

        public void SendEvent(string eventString)
        {
            if (_isInitialized)
            {
                ((Branch) BranchAndroid.getInstance()).SendEvent(new BranchEvent(eventString));
            }
        }

        public void InitSessionComplete(BranchUniversalObject buo, BranchLinkProperties blp)
        {
            Logger.Current.Debug("BranchIO success initalized " + buo.title + ", params: " + blp?.controlParams?.AsPrintableString());
            _isInitialized = true;

            var link = string.Empty;
            // isSuccess is a nullable bool: null when blp or its controlParams is null, otherwise
            // the TryGetValue result. For example, params holding "$deeplink_path" = "offers/5"
            // give true and link "offers/5", while a null blp gives null and nothing is navigated.
            var isSuccess = blp?.controlParams?.TryGetValue("$deeplink_path", out link);
            if (isSuccess != null && isSuccess.Value)
            {
                // The path is wrapped in a LinkIntent and handed to the shared deep link handler.
                var intent = new LinkIntent(link);
                DeepLinkUtilities.HandleDeepLink(intent);
                Logger.Current.Debug(intent?.Link);
            }
        }
    }
}
