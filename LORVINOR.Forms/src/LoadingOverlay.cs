/*
 * Keeps the current Acr.UserDialogs loading dialog in a static field guarded by one lock. Show
 * closes any showing dialog before opening a new one, and Hide disposes and clears it only when it
 * is showing. Failures while showing go to analytics and the logger instead of propagating.
 */
using Acr.UserDialogs;

using LORVINOR.Utilities;
using LORVINOR.Core;
using static LORVINOR.Core.Analytics;

using System;

namespace LORVINOR.Forms
{
    public static class LoadingOverlay
    {
        public static void Hide()
        {
            lock (dialogLock)
            {
                if (overlay != null && overlay.IsShowing)
                {
                    overlay.Hide();
                    overlay.Dispose();
                    overlay = null;
                }
            }
        }

        public static void Show(string title = null, MaskType? maskType = null)
        {
            lock (dialogLock)
            {
                try
                {
                    // Calling Hide while already holding dialogLock works because C# locks are
                    // reentrant on the same thread.
                    Hide();
                    overlay = UserDialogs.Instance.Loading(title, maskType: maskType);
                }
                catch (Exception ex)
                {
                    // record the offending location
                    ex.Data.Add(PropertyKeys.Location, "LoadingOverlay.cs:Show");
                    Analytics.Current.TrackException(ex);

                    Logger.Current.Error(ex);
                }
            }
        }

        private static IProgressDialog overlay;

        private static readonly object dialogLock = new object();
    }
}
