/*
 * Pairs a display name with a video source; ToString returns the name wherever the object is shown
 * as text.
 */
namespace VideoPlayerDemos
{
    public class VideoInfo
    {
        public string DisplayName { get; set; }

        public LORVINOR.OSDepend.VideoSource VideoSource { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
