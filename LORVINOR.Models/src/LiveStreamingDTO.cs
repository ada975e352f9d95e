/*
 * Holds display text, a thumbnail address and a stream address for one live streaming item. Times,
 * durations and levels are plain strings, already in display form.
 */
namespace LORVINOR.Models
{
    public class LiveStreamingDTO
    {             
        public string ThumbnailURL { get; set; }
        public string Description { get; set; }
        public string StreamTimeText { get; set; }
        public string WorkoutText { get; set; }
        public string DurationText { get; set; }
        public string LevelText { get; set; }
        public string StreamingURL { get; set; }
    }
}
