/*
 * Changes the current activity window's screen brightness and can reset it to the value read when
 * the service was created.
 */
using Android.Views;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using AndroidApp = Android.App;

namespace LORVINOR.OSDepend.Android
{
    public class BrightnessService : IBrightnessService
    {
        private readonly AndroidApp.Activity _activity;
        private float _default;

        public BrightnessService(AndroidApp.Activity activity)
        {
            _activity = activity;
            _default = GetCurrentBrightness();
        }

        public void Restore()
        {
            SetBrightness(_default);
        }

        public void SetBrightness(float brightness)
        {
            // Window attributes are changed on the UI thread, and this call returns before the
            // change is applied.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Window window = _activity.Window;
                WindowManagerLayoutParams layoutParams = new WindowManagerLayoutParams();
                // Copying all current attributes first means only the brightness differs when the
                // set is assigned back to the window.
                layoutParams.CopyFrom(window.Attributes);
                layoutParams.ScreenBrightness = brightness;
                window.Attributes = layoutParams;
            });
        }

        private float GetCurrentBrightness()
        {
            Window window = _activity.Window;
            WindowManagerLayoutParams layoutParams = new WindowManagerLayoutParams();
            layoutParams.CopyFrom(window.Attributes);
            // Values run from 0 to 1, and -1 means the window sets no override, so restoring that
            // value returns control to the system level.
            return layoutParams.ScreenBrightness;
        }
    }
}
