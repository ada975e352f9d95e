/*
 * Holds a schedule date as text plus a video's id and title.
 */
namespace LORVINOR.Models
{
    public class YouTubeVideoScheduleDTO
    {
        public string Date { get; set; }
        public string VideoId { get; set; }
        public string VideoTitle { get; set; }
    }
}
