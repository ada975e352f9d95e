namespace LORVINOR.Forms
{
    /// <summary>
    /// Receives workout state machine callbacks for each circuit, set and exercise index.
    /// </summary>
    public interface IWorkoutStateHandler
    {
        /// <summary>
        /// Exercise preparation
        /// </summary>
        void PrepExcercise(int circuitIndex, int setIndex,
            int excerciseIndex, GALDALINExerciseViewModel excercise, GALDALINExerciseViewModel nextExcercise);

        /// <summary>
        /// Exercise start
        /// </summary>
        void StartExcercise(int circuitIndex, int setIndex, int excerciseIndex);

        /// <summary>
        /// Start, stop changed.
        /// </summary>
        void SetTimerTime(int time, WorkoutStateMachine.TimerSource source);

        /// <summary>
        /// Pause workout.
        /// </summary>
        void PauseWorkout();

        /// <summary>
        /// The workout was ended. true for save, false will discard the workout. 
        /// </summary>
        void WorkoutEnded(bool shouldSave);

        /// <summary>
        /// Called when an exercise is skipped, with the same indices and exercise as preparation.
        /// </summary>
        void SkipExcercise(int circuitIndex, int setIndex, int excerciseIndex, GALDALINExerciseViewModel excercise);

        /// <summary>
        /// Whenever the workout enters its error state.
        /// </summary>
        /// <param name="isSave">Whether the workout  errored was in a save state.</param>
        void ErrorStateHandler(bool isSave = true);
    }
}
