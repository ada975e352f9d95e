/*
 * Drives a timed workout through circuits, sets and exercises: a rest countdown comes before each
 * exercise and an exercise countdown follows it. User presses and expiring timers feed actions
 * into SetNextState, which picks the next state and calls RunState to do that state's entry work.
 * RunState reports each step to the IWorkoutStateHandler through wrapper methods and starts the
 * next countdown with ChangeStateDelayed. That method's background task ticks once a second and
 * feeds TimerEnded or Continue back into SetNextState. IncrementCounter advances the position, and
 * rest seconds, completed exercises and partial seconds of skipped or quit exercises are gathered
 * into three lists for later reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Utilities;
using static LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
    /* data to keep track of during workout that is
     * used to send data back to backend
     * 1. Rest time between each excercises
     *  a. Array/List of ints containg time in seconds SECONDS
     * 2. How long you run exercises (RUNNING EXERCISE TIME)
     *  a. Array/List of ints containg time in seconds SECONDS
     *  b. If you skip an exercise before it is done, 
     *     add to running exercise time, so we can compare time for similar exercises
     * */

    public class WorkoutStateMachine 
    {
        /// <summary>
        /// Guards lastDelayedTime, and in places timerTimeLeft and timeLeft, which both the public
        /// methods and the countdown tasks touch. C# locks are reentrant, so when a timer's final
        /// SetNextState runs inside this lock, the nested lock taken by ChangeStateDelayed does not
        /// block.
        /// </summary>
        readonly object changeStateDelayedMutex;
        /// <summary>
        /// Receives every prep, start, timer, pause, skip, end and error callback; most calls go
        /// through a wrapper that reports exceptions instead of letting them escape.
        /// </summary>
        readonly IWorkoutStateHandler stateHandler;

        /// <summary>
        /// Starts as InitialState, the enum's first value, so only PressPlay has an effect until
        /// the workout begins.
        /// </summary>
        WorkoutState currentState;

        /// <summary>
        /// Length of one countdown tick, set to one second in the constructor.
        /// </summary>
        TimeSpan stateDelayTimespan;
        /// <summary>
        /// Seconds saved by PauseTimer for resuming; -1 means none is saved, and the steps that
        /// consume or discard it set it back to -1.
        /// </summary>
        int timeLeft;
        // completedExercises does not contain the exercises that were skipped by pressing the Skip button
        List<GALDALINExerciseViewModel> completedExcercises = new List<GALDALINExerciseViewModel>();
        /// <summary>
        /// Returns the live list, not a copy, so entries added later show through a reference taken
        /// earlier; each Continue in the running state appends the exercise at the current
        /// position.
        /// </summary>
        public List<GALDALINExerciseViewModel> CompletedExcercises
        {
            get => completedExcercises;
            private set => completedExcercises = value;
        }
        // Adding together time from partially completed exercises that were skipped, time is stored in SkippedExercisePartialTime adding with the next "skipped exercise
        List<int> skippedExercisePartialTime = new List<int>();
        /// <summary>
        /// Each entry is the seconds already spent on one exercise when it was skipped or the
        /// workout was quit. It is computed as TotalSeconds minus the seconds left on the
        /// countdown, or 0 when there is no current exercise; entries are appended one by one, not
        /// summed.
        /// </summary>
        public List<int> SkippedExercisePartialTime
        {
            get => skippedExercisePartialTime;
            private set => skippedExercisePartialTime = value;
        }
        // Contains the time in seconds between each exercise
        public List<int> RestTimeList { get; private set; } = new List<int>();
        /// <summary>
        /// Set when Skip cuts a rest countdown short, because Skip has already recorded the elapsed
        /// rest; this stops the next TimerEnded in prep from adding a second entry, and TimerEnded
        /// clears the flag.
        /// </summary>
        bool restTimeSkipped = false;
        /// <summary>
        /// The state that was active when Pause was pressed, read on Continue to decide how to
        /// resume.
        /// </summary>
        WorkoutState pausedState;

        /// <summary>
        /// Each circuit holds an exercise list and a Sets count, and its whole exercise list
        /// repeats once per set.
        /// </summary>
        SmartObservableCollection<GALDALINWorkoutCircuitViewModel> circuits;
        /// <summary>
        /// All three position indices start at 0; CircuitIndex equal to circuits.Count means the
        /// workout has run past its last exercise.
        /// </summary>
        public int CircuitIndex { get; private set; }
        public int SetIndex { get; private set; }
        public int ExcerciseIndex { get; private set; }
        private string galdalinRoutineID;

        public string RoutineId => galdalinRoutineID;

        //When we press pause, we want to save how much time we still had, the buffer is how many seconds will also be added, so a pause will become XX seconds more eq however much time was left on the counter plus a buffer
        private int PauseBuffer => AppConfiguration.Current.Get(x => x.Settings.WorkoutPauseBufferInSeconds);

        //When we resume a workout from quit, we want a longer rest prep time
        private int ResumeWorkoutRestTime => AppConfiguration.Current.Get(x => x.Settings.WorkoutResumeRestTimeInSeconds);

        /// <summary>
        /// Ignores SetIndex, so every set of a circuit yields the same view model objects. Returns
        /// null once the indices point past the data, for example CircuitIndex 2 with two circuits.
        /// </summary>
        private GALDALINExerciseViewModel CurrentExcercise
        {
            get
            {
                var circuitIndex = CircuitIndex;
                var excerciseIndex = ExcerciseIndex;
                if (circuits.Count <= circuitIndex || circuits[circuitIndex].Exercises.Count <= excerciseIndex)
                {
                    return null;
                }
                return circuits[circuitIndex].Exercises[excerciseIndex];
            }
        }

        /// <summary>
        /// The exercise whose run countdown began most recently; RunState compares against it when
        /// entering prep to detect a return to an exercise already under way.
        /// </summary>
        GALDALINExerciseViewModel lastStartedExcercise;
        /// <summary>
        /// Token for the active countdown. Each new countdown, pause or error writes the current
        /// time here, and a countdown task whose captured value no longer matches stops without
        /// acting.
        /// </summary>
        DateTime lastDelayedTime;
        /// <summary>
        /// Seconds left on the active countdown, running from the requested seconds minus one down
        /// to -1; the skip and quit steps read it to compute elapsed time.
        /// </summary>
        int timerTimeLeft;
        /// <summary>
        /// The exercises shown in the two most recent prep states; a prep for the same exercise
        /// twice in a row uses the resume rest time instead of the normal rest.
        /// </summary>
        GALDALINExerciseViewModel secondToLastPrepExcercise, lastPrepExcercise;
        /// <summary>
        /// Only stores the inputs; no countdown runs until PressPlay.
        /// </summary>
        public WorkoutStateMachine(IWorkoutStateHandler stateHandler, SmartObservableCollection<GALDALINWorkoutCircuitViewModel> workoutSections, string galdalinRoutineID)
        {
            this.stateHandler = stateHandler;
            this.circuits = workoutSections;
            this.galdalinRoutineID = galdalinRoutineID;
            changeStateDelayedMutex = new object();
            stateDelayTimespan = TimeSpan.FromSeconds(1);
        }

        /// <summary>
        /// Final states accept no Press actions; QuitWorkout and QuitWorkoutWithoutSaving do not
        /// check this.
        /// </summary>
        bool IsFinalState => currentState == WorkoutState.FinishWorkoutState ||
                             currentState == WorkoutState.FinishWorkoutWithoutSavingState ||
                             currentState == WorkoutState.ErrorState;

        /// <summary>
        /// Returns false and does nothing in a final state. Otherwise the action goes to
        /// SetNextState, where only the initial state reacts to it, so true does not mean the state
        /// changed.
        /// </summary>
        public bool PressPlay()
        {
            if (IsFinalState)
                return false;
            SetNextState(WorkoutAction.PressPlay);
            return true;
        }

        /// <summary>
        /// Skip is handled in the prep, running and paused states; the return value only reports
        /// that the workout had not ended.
        /// </summary>
        public bool PressSkip()
        {
            if (IsFinalState)
                return false;
            SetNextState(WorkoutAction.PressSkip);
            return true;
        }

        /// <summary>
        /// Continue ends the running exercise as completed or resumes from a pause; prep ignores
        /// it.
        /// </summary>
        public bool PressContinue()
        {
            if (IsFinalState)
                return false;
            SetNextState(WorkoutAction.Continue);
            return true;
        }

        /// <summary>
        /// Pause is honored from the prep and running states; pressing it while already paused is
        /// ignored.
        /// </summary>
        public bool PressPause()
        {
            if (IsFinalState)
                return false;
            SetNextState(WorkoutAction.PressPause);
            return true;
        }

        private enum WorkoutState
        {
            InitialState,
            PreExcerciseState,
            RunExcerciseState,
            PauseWorkoutState,
            FinishWorkoutState,
            FinishWorkoutWithoutSavingState
            , ErrorState
        }

        /// <summary>
        /// TimerEnded comes from the rest countdown, and Continue from the exercise countdown or
        /// PressContinue; the two finish actions come from the Quit methods.
        /// </summary>
        private enum WorkoutAction
        {
            PressPlay,
            PressPause,
            PressSkip,
            Continue,
            TimerEnded,
            FinishWorkout,
            FinishWorkoutWithoutSaving
        }

        public bool AlreadyQuitWorkout()
        {
            return IsFinalState;
        }

        /// <summary>
        /// Ends the workout and saves it from the prep, running or paused states; in
        /// FinishWorkoutState it only appends another partial-time entry.
        /// </summary>
        public void QuitWorkout()
        {
            SetNextState(WorkoutAction.FinishWorkout);
        }

        /// <summary>
        /// Handled only while paused; every other state ignores it.
        /// </summary>
        public void QuitWorkoutWithoutSaving()
        {
            SetNextState(WorkoutAction.FinishWorkoutWithoutSaving);
        }

        /// <summary>
        /// A transition table keyed on the current state and the incoming action; pairs not listed
        /// are ignored. It is called both from the public methods and from countdown tasks on the
        /// thread pool.
        /// </summary>
        private void SetNextState(WorkoutAction action)
        {
            switch (currentState)
            {
                case WorkoutState.InitialState:
                    if (action == WorkoutAction.PressPlay)
                    {
                        // With no circuits there is no first exercise, so the error is reported
                        // and the machine moves to ErrorState instead of preparing.
                        if (CircuitIndex >= this.circuits.Count)
                        {
                            var ex = new Exception("WorkoutStateMachine: Initial state should have a first workout");
                            ex.Data[PropertyKeys.WorkoutExerciseIndex] = ExcerciseIndex;
                            ex.Data[PropertyKeys.WorkoutSetIndex] = SetIndex;
                            ex.Data[PropertyKeys.WorkoutCircuitIndex] = CircuitIndex;
                            ex.Data[PropertyKeys.WorkoutCircuitCount] = circuits?.Count;
                            Analytics.Current.TrackException(ex);
                            PFAssert.Fail(ex.Message);
                            RunState(WorkoutState.ErrorState);
                            return;
                        }

                        // The position is still 0,0,0 here, so the prep countdown uses the initial
                        // rest time from configuration.
                        RunState(WorkoutState.PreExcerciseState);
                    }

                    break;
                case WorkoutState.PreExcerciseState:
                    // The rest finished on its own, so the full rest length for this position is
                    // recorded, unless a Skip already recorded the elapsed part.
                    if (action == WorkoutAction.TimerEnded)
                    {
                        if (!restTimeSkipped)
                        {
                            //This is a safe guard against skipping excercises, we shouldn't need it
                            RestTimeList.Add(GetRestTime());
                        }
                        restTimeSkipped = false;
                        RunState(WorkoutState.RunExcerciseState);
                    }
                    else if (action == WorkoutAction.PressPause)
                    {
                        RunState(WorkoutState.PauseWorkoutState);
                    }
                    else if (action == WorkoutAction.PressSkip)
                    {
                        // Records only the rest that actually elapsed; with a 30 second rest and
                        // timerTimeLeft at 19, 11 is stored.
                        RestTimeList.Add(GetRestTime() - timerTimeLeft);
                        restTimeSkipped = true;
                        // RunState sets lastPrepExcercise to the current exercise on every prep.
                        // So the else branch is taken only on the first prep of an exercise whose
                        // normal rest is longer than the resume rest time, and that prep is
                        // restarted with the shorter resume countdown. A Skip on that second prep,
                        // or during a rest no longer than the resume rest time, skips the exercise
                        // instead.
                        if (!(CurrentExcercise == lastPrepExcercise && 
                            CurrentExcercise != secondToLastPrepExcercise && 
                            GetRestTime() > ResumeWorkoutRestTime))
                        {
                            // Skipping from prep notifies the handler and moves one position on;
                            // the exercise is not added to the completed list and no partial time
                            // is recorded.
                            SkipExcerciseHandler(CircuitIndex, SetIndex, ExcerciseIndex, CurrentExcercise);
                            IncrementCounter();
                            // IncrementCounter's return value is not used; CircuitIndex reaching
                            // circuits.Count is the end test here and in the other branches.
                            if (CircuitIndex >= circuits.Count)
                                RunState(WorkoutState.FinishWorkoutState);
                            else
                                RunState(WorkoutState.PreExcerciseState);
                        }
                        else
                        {
                            RunState(WorkoutState.PreExcerciseState);//This was a prep excercisee state if we were resuming a workout
                        }
                    }
                    else if (action == WorkoutAction.FinishWorkout)
                    {
                        // Quitting during a rest still records the elapsed part of that rest.
                        RestTimeList.Add(GetRestTime() - timerTimeLeft);
                        RunState(WorkoutState.FinishWorkoutState);
                    }

                    break;
                case WorkoutState.RunExcerciseState:
                    // Continue, from the countdown end or PressContinue, and Skip share the
                    // advance logic and differ only in what they record.
                    if (action == WorkoutAction.Continue 
                        || action == WorkoutAction.PressSkip)
                    {
                        if (action == WorkoutAction.Continue)
                        {
                            // Added before IncrementCounter so that the recorded exercise is the
                            // one just finished.
                            completedExcercises.Add(CurrentExcercise);
                        }
                        else if (action == WorkoutAction.PressSkip)
                        {
                            // Elapsed exercise seconds: TotalSeconds 45 with timerTimeLeft 30
                            // gives 15. This must run before IncrementCounter changes the
                            // position.
                            skippedExercisePartialTime.Add((CurrentExcercise?.TotalSeconds - timerTimeLeft) ?? 0);
                            SkipExcerciseHandler(CircuitIndex, SetIndex, ExcerciseIndex, CurrentExcercise);
                        }
                        IncrementCounter();
                        if (CircuitIndex >= circuits.Count)
                            RunState(WorkoutState.FinishWorkoutState);
                        else
                            RunState(WorkoutState.PreExcerciseState);
                    }
                    else if (action == WorkoutAction.PressPause)
                    {
                        RunState(WorkoutState.PauseWorkoutState);
                    }
                    else if (action == WorkoutAction.FinishWorkout)
                    {
                        // Quitting mid-exercise counts the elapsed seconds as partial time.
                        skippedExercisePartialTime.Add((CurrentExcercise?.TotalSeconds - timerTimeLeft) ?? 0);
                        RunState(WorkoutState.FinishWorkoutState);
                    }

                    break;
                case WorkoutState.PauseWorkoutState:
                    //We can skip from a paused excercise
                    if (action == WorkoutAction.PressSkip)
                    {
                        // PauseTimer stopped the countdown, so timerTimeLeft reflects the moment
                        // of pausing.
                        skippedExercisePartialTime.Add((CurrentExcercise?.TotalSeconds - timerTimeLeft) ?? 0);
                        SkipExcerciseHandler(CircuitIndex, SetIndex, ExcerciseIndex, CurrentExcercise);
                        // Drops the saved pause time so the next exercise's prep uses its own rest
                        // time.
                        timeLeft = -1;
                        IncrementCounter();
                        if (CircuitIndex >= circuits.Count)
                            RunState(WorkoutState.FinishWorkoutState);
                        else
                            RunState(WorkoutState.PreExcerciseState);
                        return;
                    }
                    
                    // Resuming always passes through a prep countdown rather than restarting the
                    // exercise timer directly.
                    if (action == WorkoutAction.Continue)
                    {
                        //Resume
                        if (pausedState == WorkoutState.PreExcerciseState)
                        {
                            RunState(WorkoutState.PreExcerciseState);
                            return;
                        }
                        else if (pausedState == WorkoutState.RunExcerciseState)
                        {
                            // Stores the paused seconds, buffer included, as the exercise's
                            // remaining time; RunState caps it at TotalSeconds when the exercise
                            // restarts.
                            if (CurrentExcercise != null) CurrentExcercise.RemainingTime = timeLeft;
                            timeLeft = -1;
                            // This exercise matches lastStartedExcercise, so the prep uses the
                            // resume rest time before the exercise continues.
                            RunState(WorkoutState.PreExcerciseState);
                            return;
                        }
                    }
                    else if (action == WorkoutAction.FinishWorkout)
                    {
                        skippedExercisePartialTime.Add((CurrentExcercise?.TotalSeconds - timerTimeLeft) ?? 0);
                        RunState(WorkoutState.FinishWorkoutState);
                    }
                    else if (action == WorkoutAction.FinishWorkoutWithoutSaving)
                    {
                        // Only a paused workout can end without saving; WorkoutEnded receives
                        // false.
                        RunState(WorkoutState.FinishWorkoutWithoutSavingState);
                    }

                    break;
                // Any action arriving after the finish, such as another QuitWorkout, appends one
                // more partial-time entry.
                case WorkoutState.FinishWorkoutState:
                    // If you quit before the full time is up for an exercise
                    // It will count as skipping it
                    skippedExercisePartialTime.Add((CurrentExcercise?.TotalSeconds - timerTimeLeft) ?? 0);
                    break;
                // ErrorState and FinishWorkoutWithoutSavingState ignore every action.
                default:
                    return;
            }
        }

        /// <summary>
        /// Advances the exercise index, carrying into the set index and then the circuit index.
        /// With 3 exercises and 2 sets, (circuit 0, set 1, exercise 2) becomes (1, 0, 0).
        /// CircuitIndex must be valid on entry, and the method returns false once the position is
        /// past the last circuit.
        /// </summary>
        private bool IncrementCounter()
        {
            ExcerciseIndex++;
            if (circuits[CircuitIndex].Exercises.Count <= ExcerciseIndex)
            {
                ExcerciseIndex = 0;
                SetIndex++;
            }

            if (circuits[CircuitIndex].Sets <= SetIndex)
            {
                SetIndex = 0;
                CircuitIndex++;
            }

            if (circuits.Count <= CircuitIndex)
                return false;
            return true;
        }

        /// <summary>
        /// Applies the same carry steps as IncrementCounter to local copies, so the position does
        /// not change. It is used only to pass the upcoming exercise to the prep handler, and
        /// returns null after the last position.
        /// </summary>
        private GALDALINExerciseViewModel GetNextExcercise()
        {
            int excerciseIndex = ExcerciseIndex;
            int setIndex = SetIndex;
            int circuitIndex = CircuitIndex;
            excerciseIndex++;
            // Checks the current circuit before indexing it; an invalid index is reported and
            // yields null instead of throwing.
            if (circuits.Count <= circuitIndex)
            {
                var ex = new Exception("WorkoutStateMachine: Current circuit index is not set to a valid index");
                ex.Data[PropertyKeys.WorkoutExerciseIndex] = excerciseIndex;
                ex.Data[PropertyKeys.WorkoutSetIndex] = setIndex;
                ex.Data[PropertyKeys.WorkoutCircuitIndex] = circuitIndex;
                ex.Data[PropertyKeys.WorkoutCircuitCount] = circuits?.Count;
                Analytics.Current.TrackException(ex);
                Logger.Current.Error(ex);
                PFAssert.Fail("WorkoutStateMachine: Current circuit index is not set to a valid index");
                return null;
            }

            if (circuits[circuitIndex].Exercises.Count <= excerciseIndex)
            {
                excerciseIndex = 0;
                setIndex++;
            }

            if (circuits[circuitIndex].Sets <= setIndex)
            {
                setIndex = 0;
                circuitIndex++;
            }

            // This final bounds check also returns null when the next circuit has Sets of 0 or no
            // exercises.
            if (circuits.Count <= circuitIndex || circuits[circuitIndex].Sets <= setIndex ||
                circuits[circuitIndex].Exercises.Count <= excerciseIndex)
                return null;
            return circuits[circuitIndex].Exercises[excerciseIndex];
        }

        /// <summary>
        /// Steps back one position and returns null at the very start.
        /// </summary>
        private GALDALINExerciseViewModel GetPreviousExcercise()
        {
            int excerciseIndex = ExcerciseIndex;
            int setIndex = SetIndex;
            int circuitIndex = CircuitIndex;
            if (excerciseIndex == 0 && setIndex == 0 && circuitIndex == 0)
                return null;
            if (excerciseIndex == 0)
            {
                if (setIndex == 0)
                {
                    circuitIndex--;
                    excerciseIndex = circuits[circuitIndex].Exercises.Count;
                }
                else
                {
                    // At the first exercise of a later set, wraps to the last exercise of the same
                    // circuit because every set repeats the same list: with 4 exercises, (set 1,
                    // exercise 0) gives exercise 3.
                    excerciseIndex = circuits[circuitIndex].Exercises.Count - 1;
                }
            }
            else
            {
                excerciseIndex--;
            }

            return circuits[circuitIndex].Exercises[excerciseIndex];
        }
        /// <summary>
        /// At the first exercise of a circuit's first set, returns the circuit just left; otherwise
        /// returns the current circuit. Returns null before the first circuit.
        /// </summary>
        private GALDALINWorkoutCircuitViewModel GetPreviousExcerciseCircuit()
        {
            int excerciseIndex = ExcerciseIndex;
            int setIndex = SetIndex;
            int circuitIndex = CircuitIndex;
            if (excerciseIndex == 0 && setIndex == 0)
            {
                circuitIndex--;
            }
            if (circuitIndex < 0)
                return null;
            return circuits[circuitIndex];
        }

        /// <summary>
        /// The rest before the exercise at the current position is taken from what came before it.
        /// That is the configured initial rest at the very start, the previous circuit's
        /// CircuitRestTime at the start of a later circuit, and the previous exercise's RestTime
        /// otherwise; at (circuit 0, set 0, exercise 2), for example, it is exercise 1's RestTime.
        /// </summary>
        private int GetRestTime()
        {
            if (CircuitIndex == 0 && SetIndex == 0 && ExcerciseIndex == 0)
            {
                return AppConfiguration.Current.Get(x => x.Settings.WorkoutInitialRestTimeInSeconds);
            }

            if (CircuitIndex != 0 && SetIndex == 0 && ExcerciseIndex == 0)
            {
                //If there is no excercise, this is 0
                return GetPreviousExcerciseCircuit()?.CircuitRestTime ?? 0;
            }

            // At the start of a later set, the previous exercise is the last one of the same
            // circuit; this branch and the fallthrough read it the same way.
            if (SetIndex != 0 && ExcerciseIndex == 0)
            {
                return  GetPreviousExcercise()?.RestTime ?? 0;
            }
            
            return GetPreviousExcercise()?.RestTime ?? 0;
        }

        /// <summary>
        /// Performs the entry work of a state after SetNextState has chosen it. currentState is
        /// updated first so that callbacks, and any zero-second countdown that re-enters
        /// SetNextState on another task, see the new state.
        /// </summary>
        private void RunState(WorkoutState state)
        {
            var previousState = currentState;
            currentState = state;
            Logger.Current.Debug("[WorkoutState] Old state:" + previousState + " New state: " + state);
            switch (currentState)
            {
                case WorkoutState.PreExcerciseState:
                    // Shifts the prep history before anything else, because the countdown choice
                    // below compares against it.
                    secondToLastPrepExcercise = lastPrepExcercise;
                    lastPrepExcercise = CurrentExcercise;
                    var excerciseIndex = ExcerciseIndex;
                    // The next exercise is passed along with the current one; it is null after the
                    // last position.
                    PrepExcerciseHandler(CircuitIndex, SetIndex, excerciseIndex, CurrentExcercise, GetNextExcercise());
                    // Gives the resume rest time to an exercise already started (resumed from a
                    // pause while running) or prepped just before (resumed from a pause in prep,
                    // or a skipped long rest). This test comes first, so it takes precedence over
                    // a saved pause time.
                    if (lastStartedExcercise == CurrentExcercise 
                        || secondToLastPrepExcercise == CurrentExcercise)
                    {
                        ChangeStateDelayed(ResumeWorkoutRestTime, WorkoutAction.TimerEnded, TimerSource.Rest);
                    }
                    else if (previousState == WorkoutState.PauseWorkoutState && timeLeft != -1)
                    {
                        // Otherwise, a pause with saved seconds resumes with them and then clears
                        // them.
                        ChangeStateDelayed(timeLeft, WorkoutAction.TimerEnded, TimerSource.Rest);
                        timeLeft = -1;
                    }
                    else
                    {
                        // The normal case: the rest time derived from the position.
                        ChangeStateDelayed(GetRestTime(), WorkoutAction.TimerEnded, TimerSource.Rest);
                    }
                    break;
                case WorkoutState.RunExcerciseState:
                    // Recorded before the countdown starts, so a later pause and resume can tell
                    // that this exercise already began.
                    lastStartedExcercise = CurrentExcercise;
                    StartExcerciseHandler(CircuitIndex, SetIndex, ExcerciseIndex);
                    // With no exercise at this position, Continue fires at once through a
                    // zero-second countdown.
                    if (CurrentExcercise == null)
                    {
                        ChangeStateDelayed(0, WorkoutAction.Continue, TimerSource.Excercise);
                    }
                    else
                    {
                        // Uses the smaller of RemainingTime and TotalSeconds: a resume with 10
                        // seconds left and a 5 second buffer gives 15, unless TotalSeconds is
                        // lower.
                        ChangeStateDelayed(Math.Min(CurrentExcercise.RemainingTime,
                                CurrentExcercise.TotalSeconds), WorkoutAction.Continue,
                            TimerSource.Excercise
                        );
                    }
                    break;
                case WorkoutState.PauseWorkoutState:
                    // Stops the countdown and saves its seconds plus the buffer before the handler
                    // is told.
                    PauseTimer();  
                    // Records the state from before the pause, which Continue reads later.
                    pausedState = previousState;
                    PauseWorkoutHandler();
                    break;
                case WorkoutState.FinishWorkoutState:
                    WorkoutEndedHandler(true);
                    break;
                case WorkoutState.FinishWorkoutWithoutSavingState:
                    WorkoutEndedHandler(false);
                    break;
                case WorkoutState.ErrorState:
                    // The argument is true when the error happened after the workout had started.
                    stateHandler?.ErrorStateHandler(previousState != WorkoutState.InitialState);
                    // cancel all the async tasks
                    lock (changeStateDelayedMutex)
                    {
                        // Changing the token makes any countdown task stop at its next check.
                        lastDelayedTime = DateTime.UtcNow;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stops the active countdown and saves its seconds left plus the configured PauseBuffer: 7
        /// left with a 3 second buffer gives 10. It also changes the token, so the running task
        /// ends without firing its action.
        /// </summary>
        public void PauseTimer()
        {
            lock (changeStateDelayedMutex)
            {
                timeLeft = timerTimeLeft + PauseBuffer;
                lastDelayedTime = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Tells SetTimerTime whether the countdown is a rest or an exercise.
        /// </summary>
        public enum TimerSource
        {
            Rest, 
            Excercise
        }

        /// <summary>
        /// Starts a countdown that ends by feeding the action into SetNextState. For 3 seconds,
        /// timerTimeLeft starts at 2 and is shown as 2, 1 and 0 one second apart; the action fires
        /// after the third tick, when it reaches -1. Each call replaces the token, which quietly
        /// ends any older countdown.
        /// </summary>
        private void ChangeStateDelayed(int timeSeconds, WorkoutAction action, TimerSource timerSource)
        {
            DateTime delayedTime;

            lock (changeStateDelayedMutex)
            {
                lastDelayedTime = DateTime.UtcNow;
                delayedTime = lastDelayedTime;
                timerTimeLeft = timeSeconds - 1;
                // Zero or negative seconds fire the action right away on a thread-pool task rather
                // than inline.
                if (timeSeconds <= 0)
                {
                    Task.Run(() =>
                    {
                        timeLeft = -1;
                        SetNextState(action);
                    });
                    return;
                }
            }

            Task.Run(async () =>
            {
                // Reported once before the first token check and again at the top of the loop.
                SetTimerTimeHandler(timerTimeLeft, timerSource);
                lock (changeStateDelayedMutex)
                {
                    // The token was captured under the lock; a mismatch means a newer countdown, a
                    // pause or an error has replaced this one.
                    if (lastDelayedTime != delayedTime)
                        return;
                }

                while (timerTimeLeft >= 0)
                {
                    SetTimerTimeHandler(timerTimeLeft, timerSource);
                    await Task.Delay(stateDelayTimespan);
                    // Checked after every wait, so a replaced countdown returns before it
                    // decrements again.
                    lock (changeStateDelayedMutex)
                    {
                        if (lastDelayedTime != delayedTime)
                            return;
                    }

                    timerTimeLeft--;
                }

                lock (changeStateDelayedMutex)
                {
                    if (lastDelayedTime != delayedTime)
                        return;
                    // The final token check and the state change run under the same lock, so
                    // PauseTimer or a new countdown cannot change the token between them. timeLeft
                    // is cleared first so the next prep does not reuse pause seconds.
                    timeLeft = -1;
                    SetNextState(action);
                }
            });
        }

        /// <summary>
        /// Each handler wrapper calls one IWorkoutStateHandler method. An exception becomes an
        /// assert failure, an error log and a tracked exception tagged with the routine id, so the
        /// transition or countdown task that made the call carries on.
        /// </summary>
        void PrepExcerciseHandler(int circuitIndex, int setIndex, int excerciseIndex, GALDALINExerciseViewModel excercise, GALDALINExerciseViewModel nextExcercise)
        {
            try
            {
                stateHandler?.PrepExcercise(circuitIndex, setIndex, excerciseIndex, excercise, nextExcercise);
            }
            catch (Exception ex)
            {
                PFAssert.Fail("WorkoutStateMachine.PrepExcercise threw an exception");
                ex.Data[PropertyKeys.RoutineId] = galdalinRoutineID;
                Logger.Current.Error(ex, "WorkoutStateMachine.PrepExcercise");
                Analytics.Current.TrackException(ex);
            }
        }

        void StartExcerciseHandler(int circuitIndex, int setIndex, int excerciseIndex)
        {
            try
            {
                stateHandler?.StartExcercise(circuitIndex, setIndex, excerciseIndex);
            }
            catch (Exception ex)
            {
                PFAssert.Fail("WorkoutStateMachine.StartExcercise threw an exception");
                ex.Data[PropertyKeys.RoutineId] = galdalinRoutineID;
                Logger.Current.Error(ex, "WorkoutStateMachine.StartExcercise");
                Analytics.Current.TrackException(ex);
            }
        }

        /// <summary>
        /// Called on every tick from the countdown task, not from the thread that started the
        /// countdown.
        /// </summary>
        void SetTimerTimeHandler(int time, TimerSource source)
        {
            try
            {
                stateHandler?.SetTimerTime(time, source);
            }
            catch (Exception ex)
            {
                PFAssert.Fail("WorkoutStateMachine.SetTimerTime threw an exception");
                ex.Data[PropertyKeys.RoutineId] = galdalinRoutineID;
                Logger.Current.Error(ex, "WorkoutStateMachine.SetTimerTime");
                Analytics.Current.TrackException(ex);
            }
        }

        /// <summary>
        /// Called after PauseTimer, so the handler sees a countdown that has already stopped.
        /// </summary>
        void PauseWorkoutHandler()
        {
            try
            {
                stateHandler?.PauseWorkout();
            }
            catch (Exception ex)
            {
                PFAssert.Fail("WorkoutStateMachine.PauseWorkout threw an exception");
                ex.Data[PropertyKeys.RoutineId] = galdalinRoutineID;
                Logger.Current.Error(ex, "WorkoutStateMachine.PauseWorkout");
                Analytics.Current.TrackException(ex);
            }
        }

        /// <summary>
        /// If the handler fails here, it is also told of an error, with true because the workout
        /// had started.
        /// </summary>
        void WorkoutEndedHandler(bool shouldSave)
        {
            try
            {
                stateHandler?.WorkoutEnded(shouldSave);
            }
            catch (Exception ex)
            {
                PFAssert.Fail("WorkoutStateMachine.WorkoutEnded threw an exception");
                ex.Data[PropertyKeys.RoutineId] = galdalinRoutineID;
                Logger.Current.Error(ex, "WorkoutStateMachine.WorkoutEnded");
                Analytics.Current.TrackException(ex);
                stateHandler.ErrorStateHandler(true);
            }
        }
        
        /// <summary>
        /// Called before IncrementCounter, so the handler receives the position and exercise being
        /// skipped.
        /// </summary>
        void SkipExcerciseHandler(int circuitIndex, int setIndex, int excerciseIndex, GALDALINExerciseViewModel excercise)
        {
            try
            {
                stateHandler.SkipExcercise(circuitIndex, setIndex, excerciseIndex, excercise);
            }
            catch (Exception ex)
            {
                PFAssert.Fail("WorkoutStateMachine.SkipExcercise threw an exception");
                ex.Data[PropertyKeys.RoutineId] = galdalinRoutineID;
                Logger.Current.Error(ex, "WorkoutStateMachine.SkipExcercise");
                Analytics.Current.TrackException(ex);
            }
        }
    }
}
