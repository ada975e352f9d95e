/*
 * Describes a bookable session: its identifier, title, start and end as offsets in the club's
 * local time, spots left, description, whether a spot is held, and a time zone kept alongside.
 */
using System;

namespace LORVINOR.Models
{
    public class Session
    {
        public string AbcId { get; set; }

        public string Title { get; set; }

        public DateTimeOffset StartDateClubLocalTime { get; set; }

        public DateTimeOffset EndDateClubLocalTime { get; set; }

        public int SpotsLeft { get; set; }

        public string Description { get; set; }

        public bool HasSpot { get; set; }

        public TimeZoneInfo TimeZone { get; set; }
    }
}
