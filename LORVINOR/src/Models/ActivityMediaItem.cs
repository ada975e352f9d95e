/*
 * One media entry: its description text and where it is located.
 */
namespace LORVINOR.Models
{
    public class ActivityMediaItem
    {
        public string Description { get; set; }
        public string Location { get; set; }
    }
}
