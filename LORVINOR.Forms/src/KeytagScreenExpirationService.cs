using System;
using System.Threading;
using LORVINOR.Core;
using Xamarin.Forms;
using AndroidPlatformConfiguration = Xamarin.Forms.PlatformConfiguration.Android;
using AndroidAppCompat = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.AppCompat;

namespace LORVINOR.Forms
{
    public class KeytagScreenExpirationService : IKeytagScreenExpirationService
    {
        private readonly IStateMachine _stateMachine;
        private Timer _timer;

        public KeytagScreenExpirationService(IStateMachine stateMachine)
        {
            _stateMachine = stateMachine;
        }

        /// <summary>
        /// Create a timer for for keytag screen to return the user to the home screen where they will not see their confidential information while working out in public
        /// </summary>
        public void RestartTimer()
        {
            // Drops any earlier timer so only one countdown is pending.
            DisposeTimer();
            // After DisposeTimer, which turns the Android page events back on.
            ToggleEnteringBackgroundForAndroid(false);
            // The setting is in minutes, e.g. 5 gives 300000 ms.
            int timeUntilReturnToHomeScreen = (int)TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.KeytagScreenExpirationDuration)).TotalMilliseconds;
            // A period of 0 makes the timer fire once, on a thread-pool thread.
            _timer = new Timer(ReturnToHomePage, 1, timeUntilReturnToHomeScreen, 0);
        }

        public void DisposeTimer()
        {
            ToggleEnteringBackgroundForAndroid(true);
            // Null-conditional because this can run before any timer was created.
            _timer?.Dispose();
        }

        private void ReturnToHomePage(object obj)
        {
            _stateMachine.Run(new HomeState(Dependencies.GALDALINServices.UserFitnessProfileIsSetUp) { ShouldRapidPoll = true });
            // Releases the one-shot timer, which also turns the Android page events back on.
            DisposeTimer();
        }

        /// <summary>
        /// Android has a behaviour where if the screen has been covered for too long it will fire a background event, we don't want that happening if the user is
        /// on the keytag screen in C1000 or stationary mode so we turn off the event that tracks the current page as entering the background
        /// </summary>
        private void ToggleEnteringBackgroundForAndroid(bool shouldToggle)
        {
            // True turns the appearing and disappearing events on; false suppresses them while the
            // keytag screen stays up.
            AndroidAppCompat.Application.SendAppearingEventOnResume(Application.Current.On<AndroidPlatformConfiguration>(), shouldToggle);
            AndroidAppCompat.Application.SendDisappearingEventOnPause(Application.Current.On<AndroidPlatformConfiguration>(), shouldToggle);
        }
    }
}
