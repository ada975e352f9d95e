/*
 * Runs a workout-playback screen. User commands (play, pause, continue, skip, quit) are forwarded
 * to a WorkoutStateMachine, which calls back through IWorkoutStateHandler to update the bindable
 * circuit, exercise, video, timer and rest properties. Control visibility lives in
 * CurrentControlState; it is shared with a background hide task and guarded by controlsLock
 * together with pausePressedTime. Sending the app to the background pauses an active workout, and
 * resuming plays again only if that pause came from backgrounding. When the machine reports the
 * end, the totals are posted to the activity service and the page then opens a completion page or
 * closes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Serves both as the page's binding source and as the handler the state machine reports to, so
    /// most state changes come in through the interface methods below rather than from the view.
    /// </summary>
    public class PerformWorkoutViewModel : ViewModelBase, IWorkoutStateHandler
    {
        private readonly Core.IAppStateNotifier appStateNotifier;
        /// <summary>
        /// Built in the full constructor with this instance as its handler; every command handler
        /// calls into it.
        /// </summary>
        WorkoutStateMachine workoutStateMachine;
        public string RoutineCategory {get; set;}

        /// <summary>
        /// Decides what Play means: before the first play it starts the workout through PressPlay,
        /// afterwards it resumes through PressContinue.
        /// </summary>
        bool alreadyPlayed = false;

        OSDepend.UriVideoSource currentExerciseURL;

        bool isPaused = false;
        public bool IsPaused
        {
            get => isPaused;
            set => SetProperty(ref isPaused, value);
        }

        bool isVideoPlaying;

        SmartObservableCollection<GALDALINWorkoutCircuitViewModel> workoutSections;

        GALDALINWorkoutCircuitViewModel currentWorkoutSection;

        OSDepend.WorkoutStatus workoutStatus;

        GALDALINExerciseViewModel currentExercise;

        string curDuration = string.Empty;

        bool isPauseButtonVisible;

        /// <summary>
        /// Works as a cancellation token for HidePlayControlsDelayed: any write after a delayed
        /// hide has captured it makes that hide do nothing.
        /// </summary>
        DateTime pausePressedTime;

        bool isRest = false;

        /// <summary>
        /// Read and written under controlsLock, because HidePlayControlsDelayed changes it from a
        /// pool thread.
        /// </summary>
        Controls currentControlState = Controls.InitialControls;
        internal Controls CurrentControlState
        {
            get => currentControlState;
            set => SetProperty(ref currentControlState, value);
        }

        /// <summary>
        /// The getter returns a single space instead of null or empty, so bindings never receive an
        /// empty string.
        /// </summary>
        string timerText = " ";
        public string TimerText
        {
            get
            {
                if (!String.IsNullOrEmpty(timerText))
                    return timerText;
                else
                    return " ";
            }
            set => SetProperty(ref timerText, value);
        }

        /// <summary>
        /// PrepExcercise reads the old value to deselect the previous exercise before overwriting
        /// it.
        /// </summary>
        int circuitIndex = 0;

        string id;

        /// <summary>
        /// Allows "Go!" to appear once, the first time the displayed time drops to one second; a
        /// skip clears it so "Go!" is not shown afterwards.
        /// </summary>
        bool sayGo;

        string topTimerText;
        public string TopTimerText
        {
            get
            {
                if(!String.IsNullOrEmpty(topTimerText))
                    return topTimerText;
                else
                    return " ";
            }
            set => SetProperty(ref topTimerText, value);
        }

        string thumbnailURL;

        bool showUpcoming = false;

        public bool ShowUpcoming
        {
            get => showUpcoming;
            set => SetProperty(ref showUpcoming, value);
        }

        public SmartObservableCollection<GALDALINWorkoutCircuitViewModel> WorkoutSections
        {
            get => workoutSections;
            set => SetProperty(ref workoutSections, value);
        }

        public GALDALINWorkoutCircuitViewModel CurrentWorkoutSection
        {
            get => currentWorkoutSection;
            set => SetProperty(ref currentWorkoutSection, value);
        }

        public OSDepend.UriVideoSource CurrentExerciseURL
        {
            get => currentExerciseURL;
            set => SetProperty(ref currentExerciseURL, value);
        }

        public bool IsVideoPlaying
        {
            get => isVideoPlaying;
            set => SetProperty(ref isVideoPlaying, value);
        }

        public GALDALINExerciseViewModel CurrentExercise
        {
            get => currentExercise;
            set => SetProperty(ref currentExercise, value);
        }

        public string CurDuration
        {
            get => curDuration;
            set => SetProperty(ref curDuration, value);
        }

        public OSDepend.WorkoutStatus WorkoutStatus { get => workoutStatus;
            set => SetProperty(ref workoutStatus, value); }

        public bool AlreadyPlayed { get => alreadyPlayed;
            set => SetProperty(ref alreadyPlayed, value); }

        public bool IsPauseButtonVisible
        {
            get => isPauseButtonVisible;
            set => SetProperty(ref isPauseButtonVisible, value);
        }

        /// <summary>
        /// Guards CurrentControlState, pausePressedTime and the IsPauseButtonVisible changes paired
        /// with them, so that UI handlers and the delayed-hide task do not interleave.
        /// </summary>
        private readonly object controlsLock = new object();
        public bool IsRest
        {
            get => isRest;
            set => SetProperty(ref isRest, value);
        }

        public int CircuitIndex
        {
            get => circuitIndex;
            set => SetProperty(ref circuitIndex, value);
        }

        public string ThumbnailURL
        {
            get => thumbnailURL;
            set => SetProperty(ref thumbnailURL, value);
        }

        /// <summary>
        /// Each command is built on first access from the factory and is passed its property name
        /// for caching.
        /// </summary>
        public ICommand QuitWorkoutCommand => LazyCommandInitializer(
            () => new ExtendedCommand(QuitWorkoutCommandHandler, this, "PerformWorkoutViewModel.QuitWorkout", true, true, true), nameof(QuitWorkoutCommand));

        public ICommand ContinueCommand => LazyCommandInitializer(
            () => new ExtendedCommand(ContinueCommandHandler, this, "PerformWorkoutViewModel.Continue", true, true, true), nameof(ContinueCommand));

        public ICommand SkipCommand => LazyCommandInitializer(
            () => new ExtendedCommand(SkipCommandHandler, this, "PerformWorkoutViewModel.Skip", true, true, true), nameof(SkipCommand));

        public ICommand PlayCommand => LazyCommandInitializer(
            () => new ExtendedCommand(PlayCommandHandler, this, "PerformWorkoutViewModel.Play", true, true, true), nameof(PlayCommand));

        public ICommand PauseCommand => LazyCommandInitializer(
            () => new ExtendedCommand(PauseCommandHandler, this, "PerformWorkoutViewModel.Pause", true, true, true), nameof(PauseCommand));

        public ICommand TogglePauseCommand => LazyCommandInitializer(
            () => new ExtendedCommand(TogglePauseCommandHandler, this, "PerformWorkoutViewModel.TogglePause", true, true, true), nameof(TogglePauseCommand));

        /// <summary>
        /// Unlike the other commands, this one wraps its handler in a plain Command.
        /// </summary>
        public ICommand AppearingCommand => LazyCommandInitializer(
            () => new Command(this.AppearCommandHandler), nameof(AppearingCommand));

        public PerformWorkoutViewModel(ContentPageBase pageBase) : base(pageBase)
        {
            sayGo = true;
        }

        /// <summary>
        /// exerciseList must not be null, because both FirstOrDefault and Any are called on it. The
        /// first exercise of the first section becomes current and supplies the initial video
        /// source. The state machine is created before CurrentWorkoutSection is set.
        /// </summary>
        public PerformWorkoutViewModel(ContentPageBase pageBase,
                                       Core.IAppStateNotifier appStateNotifier,
                                       SmartObservableCollection<GALDALINWorkoutCircuitViewModel> exerciseList,
                                       string name,
                                       string id,
                                       string routineCategory) : base(pageBase)
        {
            curDuration = string.Empty;
            timerText = " ";
            this.appStateNotifier = appStateNotifier;

            WorkoutSections = exerciseList;
            RoutineCategory = routineCategory;
            sayGo = true;

            CurrentExercise = WorkoutSections.FirstOrDefault()?.Exercises?.FirstOrDefault();
            Title = name;
            this.id = id;

            // The notifier holds references to these handlers until OnPageCleanup removes them;
            // without that call, the view model stays reachable from the notifier.
            appStateNotifier.AppResumed += OnAppResumed;
            appStateNotifier.AppBackgrounded += OnAppBackgrounded;

            if (CurrentExercise != null)
            {
                CurrentExerciseURL = new OSDepend.UriVideoSource {Uri = CurrentExercise.WorkoutVideoURL };
                CurDuration = CurDuration;
            }

            workoutStateMachine = new WorkoutStateMachine(this, WorkoutSections, id);
            if (workoutSections.Any())
            {
                CurrentWorkoutSection = workoutSections[0];
            }
        }

        /// <summary>
        /// Pauses first, so the workout is held while the sheet is open. If the machine says the
        /// workout was already quit, it quits again without asking. The chosen button text is
        /// matched in the switch; any other result, such as dismissing the sheet, leaves the
        /// workout paused.
        /// </summary>
        private async Task QuitWorkoutCommandHandler()
        {
            PauseCommandHandler();

            if (workoutStateMachine.AlreadyQuitWorkout())
            {
                workoutStateMachine.QuitWorkout();
                return;
            }

            var result = string.Empty;

            // On Android, "Exit Without Saving" is passed as a second ordinary button after "End
            // Workout". Elsewhere it is passed as the destructive option, so its placement and
            // styling differ by platform.
            if (Device.RuntimePlatform == Device.Android)
            {
                result = await Acr.UserDialogs.UserDialogs.Instance.ActionSheetAsync(null, "Keep Going!", null, null, "End Workout", "Exit Without Saving");
            }
            else
            {
                result = await Acr.UserDialogs.UserDialogs.Instance.ActionSheetAsync(null, "Keep Going!", "Exit Without Saving", null, "End Workout");
            }

                switch (result)
                {
                    case "Keep Going!":
                        workoutStateMachine.PressContinue();
                        break;
                    case "Exit Without Saving":
                        workoutStateMachine.QuitWorkoutWithoutSaving();
                        break;
                    case "End Workout":
                        workoutStateMachine.QuitWorkout();
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// Starts the workout as soon as the page appears. It sets AlreadyPlayed, so a later Play
        /// press continues instead of restarting. It then shows the pause button and schedules it
        /// to hide.
        /// </summary>
        private void AppearCommandHandler()
        {
            lock (controlsLock)
            {
                CurrentControlState = Controls.PlayControls; // Temporarily set state to show play controls because of fix to prevent play controls from flashing
            }

            workoutStateMachine.PressPlay();
            AlreadyPlayed = true;
            lock (controlsLock)
            {
                IsPauseButtonVisible = true;
                CurrentControlState = Controls.PlayControls;
                HidePlayControlsDelayed();
            }
        }

        internal enum Controls
        {
            InitialControls,
            PauseControls,
            PlayControls,
            HidePlayControls
        }

        /// <summary>
        /// A tap while the play controls are showing hides them at once and stamps
        /// pausePressedTime, which cancels any pending delayed hide. Otherwise the tap shows the
        /// controls and starts a new delayed hide.
        /// </summary>
        public void TogglePauseCommandHandler()
        {
            lock (controlsLock)
            {
                if (CurrentControlState == Controls.PlayControls)
                {
                    CurrentControlState = Controls.HidePlayControls;
                    pausePressedTime = DateTime.UtcNow;
                    IsPauseButtonVisible = false;
                }
                else
                {
                    IsPauseButtonVisible = true;
                    CurrentControlState = Controls.PlayControls;
                    HidePlayControlsDelayed();
                }
            }
        }

        /// <summary>
        /// On a resume, stamping pausePressedTime under the lock invalidates any delayed hide that
        /// is still waiting.
        /// </summary>
        void PlayCommandHandler()
        {
            if (!AlreadyPlayed)
            {
                workoutStateMachine.PressPlay();
                AlreadyPlayed = true;
            }
            else
            {
                lock (controlsLock)
                {
                    pausePressedTime = DateTime.UtcNow;
                    workoutStateMachine.PressContinue();
                }
            }
        }

        /// <summary>
        /// Stamping the time after PressPause cancels a delayed hide that is still pending.
        /// </summary>
        void PauseCommandHandler()
        {
            workoutStateMachine.PressPause();

            lock (controlsLock)
            {
                pausePressedTime = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Runs on a pool thread. It stamps pausePressedTime and keeps a copy, waits the configured
        /// delay, and then hides the controls only if nothing has restamped the time and the state
        /// is still PlayControls. Example: called at 0 ms with a 3000 ms delay, then a toggle at
        /// 1000 ms writes a new time, so at 3000 ms the comparison fails and nothing changes.
        /// Property change notifications fire from this background thread.
        /// </summary>
        public void HidePlayControlsDelayed()
        {
            Task.Run(async () =>
            {
                DateTime timeOfPause;
                lock (controlsLock)
                {
                    pausePressedTime = DateTime.UtcNow;
                    timeOfPause = pausePressedTime;
                }

                await Task.Delay(TimeSpan.FromMilliseconds(Core.AppConfiguration.Current.Get(x => x.Settings.WorkoutHideControlsDelayInMilliseconds)));

                lock (controlsLock)
                {
                    if (pausePressedTime == timeOfPause && CurrentControlState == Controls.PlayControls)
                    {
                        IsPauseButtonVisible = false;
                        CurrentControlState = Controls.HidePlayControls;
                    }
                }
            });
        }


        /// <summary>
        /// Hides the controls only when PressSkip returns true; otherwise the current control state
        /// is kept.
        /// </summary>
        void SkipCommandHandler()
        {
            if (workoutStateMachine.PressSkip())
            {
                lock (controlsLock)
                {
                    CurrentControlState = Controls.HidePlayControls;
                }
            }
        }

        void ContinueCommandHandler()
        {
            workoutStateMachine.PressContinue();
        }

        /// <summary>
        /// Called before each exercise to show its rest or prep phase. isNewCircuit is true when
        /// the circuit, set or exercise index differs from the values stored on the section. The
        /// old exercise is deselected using the previous CircuitIndex, before the indexes are
        /// overwritten.
        /// </summary>
        void IWorkoutStateHandler.PrepExcercise(int circuitIndex, int setIndex, int excerciseIndex, GALDALINExerciseViewModel excercise, GALDALINExerciseViewModel nextExcercise)
        {
            var isNewCircuit = false;
            if ((CircuitIndex != circuitIndex) ||
                (workoutSections[circuitIndex].CurSet != setIndex) ||
                !(workoutSections[circuitIndex].ExerciseIndex == excerciseIndex))
            {
                isNewCircuit = true;
            }

            workoutSections[CircuitIndex].Exercises[workoutSections[CircuitIndex].ExerciseIndex].IsSelected = false;

            CircuitIndex = circuitIndex;
            StopPaused();
            IsRest = true;

            // Flattens the position across sets. Example: four exercises per set, set 2, exercise
            // 1 gives 2*4+1 = 9, and ExerciseComplete becomes 10.
            var workoutProgressIndex = setIndex * workoutSections[circuitIndex].Exercises.Count + excerciseIndex;
            CurrentWorkoutSection = workoutSections[circuitIndex];
            workoutSections[circuitIndex].CurSet = setIndex;
            workoutSections[circuitIndex].ExerciseIndex = excerciseIndex;
            workoutSections[circuitIndex].ExerciseComplete = workoutProgressIndex + 1;

            workoutSections[CircuitIndex].Exercises[workoutSections[CircuitIndex].ExerciseIndex].IsSelected = true;

            // The video source is replaced when the position changed or the URL differs.
            // CurrentExerciseURL is dereferenced here, so it must already be set.
            if (isNewCircuit || (CurrentExerciseURL.Uri != null && !CurrentExerciseURL.Uri.Equals(excercise?.WorkoutVideoURL)))
            {
                CurrentExerciseURL = new OSDepend.UriVideoSource { Uri = excercise?.WorkoutVideoURL };
            }

            // This value is overwritten below with the next exercise's thumbnail, or with null for
            // the last exercise. SetTimerTime relies on that final value to decide ShowUpcoming.
            ThumbnailURL = excercise?.ThumbnailURL;

            CurDuration = excercise?.Duration;
            CurrentExercise = excercise;
            WorkoutStatus = OSDepend.WorkoutStatus.Rest;

            if (nextExcercise == null)
            {
                //Last Excercise -> ThumbnailURL = null;
                ThumbnailURL = null;
                return;
            }

            //Next Excercise -> Set ThumbNail ready
            ThumbnailURL = nextExcercise.ThumbnailURL;
        }

        /// <summary>
        /// The displayed time is one second above the value received. Examples: 64 shows "1:05"; 0
        /// shows "0:01" and, while sayGo is set, "Go!"; -1 gives 0 and shows the configured default
        /// text. ShowUpcoming needs a next thumbnail, the exercise timer as the source, and at most
        /// 5 seconds shown, so an incoming 4 (shown 0:05) turns it on.
        /// </summary>
        void IWorkoutStateHandler.SetTimerTime(int time, WorkoutStateMachine.TimerSource source)
        {
            //Show exercise time +1 sec = warm up window(collect & deliver the needed sensor output by device).
            time++;
            int minute = time / 60;
            int seconds = time % 60;

            if(sayGo && (time <= 1))
            {
                sayGo = false;
                TopTimerText = "Go!";
            }
            else
            {
                TopTimerText = string.Empty;
            }

            TimerText = time > 0 ? String.Format("{0}:{1:00}", minute, seconds) :Core.AppConfiguration.Current.Get(x => x.Settings.PerformWorkoutDefaultTimerText); 
            ShowUpcoming = (ThumbnailURL != null && source == WorkoutStateMachine.TimerSource.Excercise && minute == 0 && seconds <= 5);
        }

        /// <summary>
        /// WorkoutStatus is posted to the main thread, so it may be applied after StopPaused and
        /// IsRest = false have already run here.
        /// </summary>
        void IWorkoutStateHandler.StartExcercise(int circuitIndex, int setIndex, int excerciseIndex)
        {
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    WorkoutStatus = OSDepend.WorkoutStatus.Playing;
                });
            StopPaused();
            IsRest = false;
        }

        /// <summary>
        /// Marks the workout paused and shows the pause controls. WorkoutStatus goes back to Rest,
        /// which OnAppBackgrounded also checks.
        /// </summary>
        void IWorkoutStateHandler.PauseWorkout()
        {
            IsPaused = true;
            WorkoutStatus = OSDepend.WorkoutStatus.Rest;
            lock (controlsLock)
            {
                CurrentControlState = Controls.PauseControls;
            }
        }

        /// <summary>
        /// Preview mode forces shouldSave to false and shows a toast. Saving runs on a pool thread,
        /// and navigation is sent back to the main thread.
        /// </summary>
        void IWorkoutStateHandler.WorkoutEnded(bool shouldSave)
        {
            if (TransparentNavigationPage.PreviewModeEnabled)
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast("Preview Mode - activity not saved");
                shouldSave = false;
            }

            WorkoutStatus = OSDepend.WorkoutStatus.Rest;
            Logger.Current.Debug($"Workout completed with {workoutStateMachine.CompletedExcercises.Count} exercises. Save the workout? {shouldSave}");

            async Task SaveActivityToProfileAsync()
            {
                if (shouldSave)
                {
                    // Exercise time is the sum of completed exercises plus the partial time of
                    // skipped ones. Example: completed 30 s and 45 s plus a skipped partial 10 s
                    // gives 85. Rest time is the sum of RestTimeList, or 0 when it is empty.
                    var activityEntry = new Models.ActivityEntry
                    {
                        ActivityType = Models.ActivityModelExtension.ActivityTypes.Workout,
                        Date = DateTime.Now,
                        RoutineDuration = new LORVINOR.Models.DTO.GALDALIN.MobileService.Duration
                        {
                            ExerciseDurationInSeconds = (workoutStateMachine.CompletedExcercises.Any() ? workoutStateMachine.CompletedExcercises.Sum(e => e.TotalSeconds) : 0) + (workoutStateMachine.SkippedExercisePartialTime.Any() ? workoutStateMachine.SkippedExercisePartialTime.Sum() : 0),
                            RestDurationInSeconds = workoutStateMachine.RestTimeList.Any() ? workoutStateMachine.RestTimeList.Sum() : 0
                        },
                        ID = id,
                        Category = RoutineCategory
                    };

                    var activityResponse = await Core.Dependencies.GALDALINServices.CreateRoutineActivity(activityEntry);

                    // On success it opens the completion page and returns early. On failure it
                    // shows an alert and then falls through to close the page, the same as when
                    // nothing is saved.
                    if (activityResponse.Error == null)
                    {
                        Device.BeginInvokeOnMainThread(async () => await PushPageAsync(new CompletedWorkoutPage(activityResponse.Result, workoutStateMachine?.RoutineId), true));
                        return;
                    }

                    await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(new Acr.UserDialogs.AlertConfig
                    {
                        Title = "Oops...",
                        Message = activityResponse.AlertMessage ?? "Oops we could not save your routine",
                        OkText = "Okay"
                    });
                }

                Device.BeginInvokeOnMainThread(async () => await PopPageModalAsync(true));
            }

            Task.Run(SaveActivityToProfileAsync);

        }

        /// <summary>
        /// Records the skipped position with the same flattened index as PrepExcercise, and clears
        /// sayGo so "Go!" is not shown afterwards.
        /// </summary>
        void IWorkoutStateHandler.SkipExcercise(int circuitIndex, int setIndex, int excerciseIndex, GALDALINExerciseViewModel excercise)
        {
            var workoutProgressIndex = setIndex * workoutSections[circuitIndex].Exercises.Count + excerciseIndex;
            workoutSections[circuitIndex].SkipedExcerciseIndexList.Add(workoutProgressIndex);
            sayGo = false;
        }

        /// <summary>
        /// Only PauseControls and InitialControls are switched to hidden. PlayControls is left
        /// alone, so its pending delayed hide still decides when the controls hide.
        /// </summary>
        void StopPaused()
        {
            IsPaused = false;
            lock (controlsLock)
            {
                if (CurrentControlState == Controls.PauseControls || CurrentControlState == Controls.InitialControls)
                {
                    CurrentControlState = Controls.HidePlayControls;
                }
            }
        }

        /// <summary>
        /// isSave selects between the save and load messages. The page is closed first, and the
        /// alert is shown after that on the main thread.
        /// </summary>
        void IWorkoutStateHandler.ErrorStateHandler(bool isSave = true)
        {
            var message = "Oops we could not save your routine";

            if (isSave == false)
            {
                message = "Oops we could not load your routine";
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopPageModalAsync(true);
                Acr.UserDialogs.UserDialogs.Instance.Alert(new Acr.UserDialogs.AlertConfig
                {
                    Title = "Oops...",
                    Message = message,
                    OkText = "Okay"
                });
            });
        }

        /// <summary>
        /// Pauses when an exercise is playing or a rest is running. The flag is set only on this
        /// path, so OnAppResumed plays again only after a pause made here.
        /// </summary>
        void OnAppBackgrounded(object sender, EventArgs e)
        {
            if (WorkoutStatus != OSDepend.WorkoutStatus.Rest || IsRest)
            {
                if (PauseCommand != null && PauseCommand.CanExecute(null))
                    PauseCommand.Execute(null);

                PausedByAppStateChange = true;
            }
        }

        public bool PausedByAppStateChange { get; set; } = false;

        /// <summary>
        /// Resumes through PlayCommand, which continues the workout because AlreadyPlayed is true
        /// once it has started. Clearing the flag stops a second resume.
        /// </summary>
        void OnAppResumed(object sender, EventArgs e)
        {
            if(PausedByAppStateChange) //Auto resume
            {
                if (PlayCommand != null && PlayCommand.CanExecute(null))
                    PlayCommand.Execute(null);

                PausedByAppStateChange = false;
            }
        }

        /// <summary>
        /// Removes the app-state handlers added in the full constructor.
        /// </summary>
        public override void OnPageCleanup()
        {
            base.OnPageCleanup();

            appStateNotifier.AppResumed -= OnAppResumed;
            appStateNotifier.AppBackgrounded -= OnAppBackgrounded;
        }
    }
}
