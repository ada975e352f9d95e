/*
 * Holds a video view's state as bindable properties and moves it through a small state machine.
 * Setting Source resets Position to zero and Status to NotReady, then a non-null source either
 * plays at once (AutoPlay) or pauses. Play, Pause and Stop change Status afterwards, and
 * PlayWorkout drives Play and Pause from the workout's status. Play with no source raises
 * PlaybackError instead. Two methods pack the tracking name and source into AnalyticsProperties,
 * and one of them sends a dismissal event.
 */
using System;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.OSDepend;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Through the members of VideoPlayer, Status is NotReady exactly while Source is null; with a
    /// source it is Playing or Paused.
    /// </summary>
    public enum VideoStatus
    {
        NotReady,
        Playing,
        Paused
    }

    /// <summary>
    /// The video view of the workout and video pages. Playback itself belongs to the platform;
    /// this view keeps the source, the settings the pages give it and the player's status and
    /// position, which Play, Pause and Stop change.
    /// </summary>
    public class VideoPlayer : View
    {
        /// <summary>
        /// The callback runs only when the value actually changes, so assigning the same source
        /// again neither restarts playback nor resets Position.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(VideoSource), typeof(VideoPlayer), null,
            propertyChanged: (b, o, n) => ((VideoPlayer)b).OnSourceChanged());
        /// <summary>
        /// Defaults to true, so AutoPlay must be set to false before Source is assigned; if it is
        /// set afterwards, the source has already gone to Playing.
        /// </summary>
        public static readonly BindableProperty AutoPlayProperty = BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(VideoPlayer), true);
        /// <summary>
        /// AreTransportControlsEnabled, LoopVideo, ScaleToFit, PriorityAudio and
        /// AllowsExternalPlayback are only stored here; no code in this class reads them.
        /// </summary>
        public static readonly BindableProperty AreTransportControlsEnabledProperty = BindableProperty.Create(nameof(AreTransportControlsEnabled), typeof(bool), typeof(VideoPlayer), true);
        public static readonly BindableProperty LoopVideoProperty = BindableProperty.Create(nameof(LoopVideo), typeof(bool), typeof(VideoPlayer), false);
        public static readonly BindableProperty ScaleToFitProperty = BindableProperty.Create(nameof(ScaleToFit), typeof(bool), typeof(VideoPlayer), false);
        public static readonly BindableProperty PriorityAudioProperty = BindableProperty.Create(nameof(PriorityAudio), typeof(bool), typeof(VideoPlayer), false);
        public static readonly BindableProperty AllowsExternalPlaybackProperty = BindableProperty.Create(nameof(AllowsExternalPlayback), typeof(bool), typeof(VideoPlayer), false);
        public static readonly BindableProperty VideoPlayerTrackingNameProperty = BindableProperty.Create(nameof(VideoPlayerTrackingName), typeof(string), typeof(VideoPlayer), null);
        public static readonly BindableProperty VideoNameProperty = BindableProperty.Create(nameof(VideoName), typeof(string), typeof(VideoPlayer), null);
        public static readonly BindableProperty ThumbnailURLProperty = BindableProperty.Create(nameof(ThumbnailURL), typeof(string), typeof(VideoPlayer), null);
        public static readonly BindableProperty OnVideoCompletedCommandProperty = BindableProperty.Create(nameof(OnVideoCompletedCommand), typeof(ICommand), typeof(VideoPlayer), null);
        /// <summary>
        /// Defaults to Rest and fires only on a change, so a view that starts at Rest calls neither
        /// Play nor Pause until the workout status moves.
        /// </summary>
        public static readonly BindableProperty PlayWorkoutProperty = BindableProperty.Create(nameof(PlayWorkout), typeof(WorkoutStatus), typeof(VideoPlayer), WorkoutStatus.Rest,
            propertyChanged: (b, o, n) => ((VideoPlayer)b).OnPlayWorkoutChanged((WorkoutStatus)n));
        public static readonly BindableProperty StatusProperty = BindableProperty.Create(nameof(Status), typeof(VideoStatus), typeof(VideoPlayer), VideoStatus.NotReady);
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(TimeSpan), typeof(VideoPlayer), TimeSpan.Zero);

        public event EventHandler PlaybackError;

        public VideoSource Source { get => (VideoSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public bool AutoPlay { get => (bool)GetValue(AutoPlayProperty); set => SetValue(AutoPlayProperty, value); }
        public bool AreTransportControlsEnabled { get => (bool)GetValue(AreTransportControlsEnabledProperty); set => SetValue(AreTransportControlsEnabledProperty, value); }
        public bool LoopVideo { get => (bool)GetValue(LoopVideoProperty); set => SetValue(LoopVideoProperty, value); }
        public bool ScaleToFit { get => (bool)GetValue(ScaleToFitProperty); set => SetValue(ScaleToFitProperty, value); }
        public bool PriorityAudio { get => (bool)GetValue(PriorityAudioProperty); set => SetValue(PriorityAudioProperty, value); }
        public bool AllowsExternalPlayback { get => (bool)GetValue(AllowsExternalPlaybackProperty); set => SetValue(AllowsExternalPlaybackProperty, value); }
        public string VideoPlayerTrackingName { get => (string)GetValue(VideoPlayerTrackingNameProperty); set => SetValue(VideoPlayerTrackingNameProperty, value); }
        public string VideoName { get => (string)GetValue(VideoNameProperty); set => SetValue(VideoNameProperty, value); }
        public string ThumbnailURL { get => (string)GetValue(ThumbnailURLProperty); set => SetValue(ThumbnailURLProperty, value); }
        public ICommand OnVideoCompletedCommand { get => (ICommand)GetValue(OnVideoCompletedCommandProperty); set => SetValue(OnVideoCompletedCommandProperty, value); }
        public WorkoutStatus PlayWorkout { get => (WorkoutStatus)GetValue(PlayWorkoutProperty); set => SetValue(PlayWorkoutProperty, value); }
        /// <summary>
        /// Within this class it is written only by Play, Pause, Stop and the source change, which
        /// together keep the NotReady rule of VideoStatus.
        /// </summary>
        public VideoStatus Status { get => (VideoStatus)GetValue(StatusProperty); private set => SetValue(StatusProperty, value); }
        /// <summary>
        /// Nothing in this class advances it; Stop and a source change set it back to zero.
        /// </summary>
        public TimeSpan Position { get => (TimeSpan)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }

        /// <summary>
        /// No cast device is reachable here.
        /// </summary>
        public bool ChromeCastIsConnected => false;

        public void Play()
        {
            // With no source, Status is left as it was and PlaybackError is the only sign of the
            // attempt.
            if (Source == null)
            {
                PlaybackError?.Invoke(this, EventArgs.Empty);
                return;
            }
            // No check of the current Status is made, so Paused and Playing both end as Playing,
            // and Position is left as it is.
            Status = VideoStatus.Playing;
        }

        public void Pause()
        {
            // Only Playing becomes Paused; NotReady stays NotReady, so pausing before a source is
            // set cannot make the view look ready.
            if (Status == VideoStatus.Playing)
                Status = VideoStatus.Paused;
        }

        public void Stop()
        {
            // Unlike Pause, Stop also rewinds: with a source the view ends Paused at zero, and
            // without one it ends NotReady at zero.
            Status = Source == null ? VideoStatus.NotReady : VideoStatus.Paused;
            Position = TimeSpan.Zero;
        }

        public void TrackVideoPlayerDismissed()
        {
            // A null tracking name or source becomes an empty string, and the external playback
            // flag is always "False" because ChromeCastIsConnected returns false.
            var properties = new AnalyticsProperties
            {
                [Analytics.PropertyKeys.TrackingName] = VideoPlayerTrackingName ?? string.Empty,
                [Analytics.PropertyKeys.VideoSourceType] = Source?.GetType().Name ?? string.Empty,
                [Analytics.PropertyKeys.VideoSourcePath] = Source?.GetSourceString() ?? string.Empty,
                [Analytics.PropertyKeys.VideoPlayerDidUseExternalPlayback] = ChromeCastIsConnected.ToString()
            };
            Analytics.Current.TrackEvent(Analytics.EventKeys.VideoPlayerDismissed, properties);
        }

        /// <summary>
        /// The player's tracking name and source, for the events of the page that shows it.
        /// </summary>
        public AnalyticsProperties GetVideoPlayerAnalyticsProperties()
        {
            // Holds the same three values as the dismissal event, without the external playback
            // flag, and is returned without being sent.
            return new AnalyticsProperties
            {
                [Analytics.PropertyKeys.TrackingName] = VideoPlayerTrackingName ?? string.Empty,
                [Analytics.PropertyKeys.VideoSourceType] = Source?.GetType().Name ?? string.Empty,
                [Analytics.PropertyKeys.VideoSourcePath] = Source?.GetSourceString() ?? string.Empty
            };
        }

        void OnSourceChanged()
        {
            Position = TimeSpan.Zero;
            // Status goes to NotReady first, so a null source leaves it there; only a non-null
            // source goes on to Playing or Paused.
            Status = VideoStatus.NotReady;
            if (Source != null)
            {
                // Play cannot fail here because Source was just checked to be non-null, so
                // AutoPlay always ends in Playing.
                if (AutoPlay)
                    Play();
                else
                    Status = VideoStatus.Paused;
            }
        }

        void OnPlayWorkoutChanged(WorkoutStatus workoutStatus)
        {
            // Every workout status other than Playing pauses, and Pause ignores a view that is not
            // playing, so Rest before any source changes nothing.
            if (workoutStatus == WorkoutStatus.Playing)
                Play();
            else
                Pause();
        }
    }
}
