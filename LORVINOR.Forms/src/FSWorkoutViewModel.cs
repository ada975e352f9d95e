/*
 * Runs a fullscreen workout video and times it. Source, name and thumbnail are copied from the
 * workout view model. Two stopwatches, driven by player events, split elapsed time into exercise
 * time while the video plays and rest time while it is paused or the app is backgrounded.
 * Single-exercise workouts simply exit. Other workouts either exit without saving or post both
 * durations as an end-workout activity and then push a completion page. Dispose detaches the
 * player handlers, disposes the player and stops both timers, and each ending is reported to
 * analytics with whether it was saved.
 */
using System.ComponentModel;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Core.Interfaces;
using LORVINOR.Models;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;
using LORVINOR.Core.Extensions;

namespace LORVINOR.Forms
{
    public class FSWorkoutViewModel : FullscreenVideoViewModel, IDisposable
    {
        #region Private Variables
        FullscreenVideoPlayer player;
        GALDALINWorkoutViewModel workoutVM;
        Stopwatch exerciseStopWatch, restStopWatch;
        LORVINOR.OSDepend.VideoSource videoSource;
        string videoName, thumbnailURL;
        #endregion

        /// <summary>
        /// The base receives a null source; the real source, name and thumbnail are assigned
        /// through the overriding setters right after. The player handlers attached here are
        /// detached in Dispose.
        /// </summary>
        public FSWorkoutViewModel(FullscreenWorkoutPage page, GALDALINWorkoutViewModel workoutViewModel, FullscreenVideoPlayer player) : base(page, null)
        {
            this.workoutVM = workoutViewModel;

            this.VideoSource = workoutViewModel.LongformVideoSource;
            this.VideoName = workoutViewModel.Name;
            this.ThumbnailURL = workoutViewModel.ThumbnailURL;

            this.player = player;
            player.VideoPlaying += Player_VideoPlaying;
            player.VideoPaused += Player_VideoPaused;
            player.PlaybackError += Player_PlaybackError;
            page.Disappearing += Page_Disappearing;

            // Both stopwatches start stopped; the first VideoPlaying event starts exercise timing.
            this.exerciseStopWatch = new Stopwatch();
            this.restStopWatch = new Stopwatch();
        }

        /// <summary>
        /// Set true before the activity is posted and false once the response arrives, always
        /// through the main thread, so bound UI can show save progress.
        /// </summary>
        private bool isSaving;
        public bool IsSaving
        {
            get { return this.isSaving; }
            set
            {
                if (this.isSaving == value)
                    return;
                this.isSaving = value;
                this.OnPropertyChanged();
            }
        }

        #region Overriding Abstracts

        public override LORVINOR.OSDepend.VideoSource VideoSource
        {
            get { return this.videoSource; }
            protected set
            {
                if (Object.Equals(this.videoSource, value))
                    return;
                this.videoSource = value;
                this.OnPropertyChanged();
            }
        }

        public override string VideoName
        {
            get { return this.videoName; }
            protected set
            {
                if (string.Equals(this.videoName, value, StringComparison.Ordinal))
                    return;
                this.videoName = value;
                this.OnPropertyChanged();
            }
        }

        public override string ThumbnailURL
        {
            get { return this.thumbnailURL; }
            protected set
            {
                if (string.Equals(this.thumbnailURL, value, StringComparison.Ordinal))
                    return;
                this.thumbnailURL = value;
                this.OnPropertyChanged();
            }
        }

        public override ICommand VideoCompletedCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(VideoCompletedCommandHandler, this, "FullscreenVideoViewModel.VideoCompletedCommand");
                });
            }
        }
        /// <summary>
        /// Single-exercise workouts leave without saving; any other format hands SaveAndEndWorkout
        /// to SuspendIfPreviewModeEnabled.
        /// </summary>
        async Task VideoCompletedCommandHandler()
        {
            if (this.workoutVM.Format == RoutineFormat.SingleExercise)
            {
                Exit();
                return;
            }

            await SuspendIfPreviewModeEnabled(SaveAndEndWorkout);

        }

        public override ICommand DismissCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(DismissCommandHandler, this, "FullscreenVideoViewModel.DismissCommand");
                });
            }
        }

        async Task DismissCommandHandler()
        {
            // The video is paused before any choice is offered, so it stays still while the user
            // decides.
            player.Pause();

            if (this.workoutVM.Format == RoutineFormat.SingleExercise)
            {
                Exit();
                return;
            }

            // Integer division truncates, so under one whole second of exercise (for example 999
            // ms gives 0) the user is not asked and the page exits directly.
            if (exerciseStopWatch.ElapsedMilliseconds / 1000 > 0)
            {
                string option = null;

                // In Acr.UserDialogs the arguments are title, cancel, destructive, cancel token
                // and buttons. "Keep Going!" is the cancel button on every platform. On Android
                // both exit options are plain buttons; elsewhere "Exit Without Saving" is the
                // destructive button. The returned text of the tapped button is what the switch
                // below matches.
                if (Device.RuntimePlatform == Device.Android)
                {
                    option = await UserDialogs.Instance.ActionSheetAsync(null, "Keep Going!", null, null, new string[] { "End Workout", "Exit Without Saving" });
                }
                else
                {
                    option = await UserDialogs.Instance.ActionSheetAsync(null, "Keep Going!", "Exit Without Saving", null, new string[] { "End Workout" });
                }

                // A null result leaves the video paused with nothing else done.
                if (option != null)
                {
                    switch (option)
                    {
                        case "Keep Going!":
                            player.Play();
                            break;
                        case "Exit Without Saving":
                           await Exit();
                            break;
                        case "End Workout":
                            await SuspendIfPreviewModeEnabled(SaveAndEndWorkout);
                            break;
                    }
                }
            }
            else
                await Exit();
        }

        /// <summary>
        /// Moves timing from exercise to rest; the two stopwatches are meant to never run together.
        /// </summary>
        void Pause()
        {
            this.exerciseStopWatch.Stop();
            this.restStopWatch.Start();
        }

        /// <summary>
        /// The ending is tracked before Dispose, so the player's analytics properties are read
        /// before the player is disposed.
        /// </summary>
        async Task Exit()
        {
            TrackWorkoutEnding(false);
            Dispose();
            await PopPageModalAsync(true);
        }

        /// <summary>
        /// Saves the exercise and rest seconds as an end-workout activity for this workout. On
        /// success it pushes the completion page; on failure it alerts and dismisses.
        /// </summary>
        async Task SaveAndEndWorkout()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                this.IsSaving = true;
            });
            
            TrackWorkoutEnding(true);

            // Milliseconds are truncated to whole seconds: 90500 ms of exercise becomes 90.
            var exerciseDuration = (int)(this.exerciseStopWatch.ElapsedMilliseconds / 1000);
            var restDuration = (int)(this.restStopWatch.ElapsedMilliseconds / 1000);
            var activityEntry = new ActivityEntry()
            {
                ActivityType = ActivityModelExtension.ActivityTypes.EndWorkout,
                Date = DateTime.Now,
                RoutineDuration = new LORVINOR.Models.DTO.GALDALIN.MobileService.Duration()
                {
                    ExerciseDurationInSeconds = exerciseDuration,
                    RestDurationInSeconds = restDuration
                },
                ID = this.workoutVM.ID,
                Category = this.workoutVM.CategoryForTracking
            };

            var activityResponse = await Dependencies.GALDALINServices.CreateRoutineActivity(activityEntry);
            Device.BeginInvokeOnMainThread(() =>
            {
                this.IsSaving = false;
            });

            // A null Error counts as success. The completion page receives the returned result and
            // the workout ID; on failure the response's AlertMessage is shown, or a default text
            // when it is null.
            if (activityResponse.Error == null)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await PushPageAsync(new CompletedWorkoutPage(activityResponse.Result, this.workoutVM.ID), true);
                });
            }
            else
            {
                await UserDialogs.Instance.AlertAsync(new AlertConfig()
                {
                    Title = "Oops...",
                    Message = activityResponse.AlertMessage ?? "Oops we could not save your routine",
                    OkText = "Okay"
                });

                DismissPage(true);
            }
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Example: play 30 s, pause 10 s, play 20 s gives 50 s of exercise and 10 s of rest.
        /// </summary>
        private void Player_VideoPlaying(object sender, EventArgs e)
        {
            this.restStopWatch.Stop();
            this.exerciseStopWatch.Start();
        }

        private void Player_VideoPaused(object sender, EventArgs e)
        {
            Pause();
        }

        /// <summary>
        /// The pop is started without awaiting, and the alert is requested right after it.
        /// </summary>
        private void Player_PlaybackError(object sender, EventArgs e)
        {
            Page.Navigation.PopModalAsync();
            Page.DisplayAlert("Something went wrong", "There was an issue playing the selected video. Give it another try or comeback later", "OK");
        }

        /// <summary>
        /// When the app is backgrounded, the time away counts as rest.
        /// </summary>
        private void Page_Disappearing(object sender, EventArgs e)
        {
            if (App.Current.IsAppBackgrounded)
            {
                Pause();
            }
            else
            {
                //If it's not a pause that means user is quitting the screen 
                //We shouldn't count those for anayltical purpose
                //Make sure that the timer is not counting after any action
                Dispose();
            }
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Makes Dispose idempotent: Exit followed by the page disappearing detaches and disposes
        /// the player only once.
        /// </summary>
        bool disposed = false; // To detect redundant calls

        /// <summary>
        /// Only the disposing path releases the player and stops the timers; the flag is set either
        /// way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                player.VideoPlaying -= Player_VideoPlaying;
                player.VideoPaused -= Player_VideoPaused;
                player.PlaybackError -= Player_PlaybackError;
                player.Dispose();
                this.exerciseStopWatch.Stop();
                this.restStopWatch.Stop();
            }

            disposed = true;
        }
        #endregion

        #region Analytics
        /// <summary>
        /// Adds the saving flag, the page's type name and the workout ID to the player's analytics
        /// properties, then sends them as one WorkoutEnding event.
        /// </summary>
        void TrackWorkoutEnding(bool isExitWithSaving)
        {
            var analyticsProperties = this.player?.GetVideoPlayerAnalyticsProperties();

            GenericExtensions.AddOrUpdate(analyticsProperties, Analytics.PropertyKeys.WorkoutEndedWithSaving, isExitWithSaving.ToString());
            GenericExtensions.AddOrUpdate(analyticsProperties, Analytics.PropertyKeys.ScreenName, Page.GetType().Name);
            GenericExtensions.AddOrUpdate(analyticsProperties, Analytics.PropertyKeys.RoutineId, this.workoutVM?.ID);

            Analytics.Current.TrackEvent(Analytics.EventKeys.WorkoutEnding, analyticsProperties);
        }

        #endregion
    }
}
