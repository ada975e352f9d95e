namespace LORVINOR.OSDepend.Android
{
    /// <summary>
    ///   MediaPlayer states as defined
    ///   here: https://developer.android.com/reference/android/media/MediaPlayer.html
    /// </summary>
    public enum MediaPlayerStatus
    {
        /// <summary>
        /// Only Error is negative, so any value below zero marks the error state.
        /// </summary>
        Error = -1,
        Idle = 0,
        Preparing = 1,
        Prepared = 2,
        Playing = 3,
        Paused = 4,
        PlaybackCompleted = 5
    }
}
