/*
 * Hides the soft keyboard for the current activity by passing its decor view's window token to the
 * input method manager. NotAlways leaves a keyboard showing if the user explicitly opened it.
 */
using Android.Content;
using Android.Views.InputMethods;
using Plugin.CurrentActivity;

namespace LORVINOR.OSDepend.Android
{
    public class KeyboardHelperServiceAndroid : IKeyboardHelperService
    {
        public void ForceHideKeyboard()
        {
            var manager = InputMethodManager.FromContext(CrossCurrentActivity.Current.Activity.ApplicationContext);

            manager.HideSoftInputFromWindow(CrossCurrentActivity.Current.Activity.Window.DecorView.WindowToken, HideSoftInputFlags.NotAlways);
        }
    }
}
