/*
 * Holds one session's id, title, time windows, spot data and time zone, each written through a
 * set-only property into a private field.
 */
using System;

namespace LORVINOR.Models
{
    public class Session 
    {
        private string _abcId;
        private string _title;
        /// <summary>
        /// The session's start and end and its booking window's start and end are DateTimeOffset
        /// values named as club local times, and TimeZone holds the zone they relate to.
        /// </summary>
        private DateTimeOffset _startDateClubLocalTime;
        private DateTimeOffset _endDateClubLocalTime;
        private DateTimeOffset _startBookingDateClubLocalTime;
        private DateTimeOffset _endBookingDateClubLocalTime;
        /// <summary>
        /// SpotsLeft is a count, while HasSpot is a separate flag that is set on its own.
        /// </summary>
        private int _spotsLeft;
        private string _description;
        private bool _hasSpot;
        private TimeZoneInfo _timeZone;

        public string AbcId { set => _abcId = value; }
        public string Title { set => _title = value; }
        public DateTimeOffset StartDateClubLocalTime { set => _startDateClubLocalTime = value; }
        public DateTimeOffset EndDateClubLocalTime { set => _endDateClubLocalTime = value; }
        public DateTimeOffset StartBookingDateClubLocalTime { set => _startBookingDateClubLocalTime = value; }
        public DateTimeOffset EndBookingDateClubLocalTime { set => _endBookingDateClubLocalTime = value; }
        public int SpotsLeft { set => _spotsLeft = value; }
        public string Description { set => _description = value; }
        public bool HasSpot { set => _hasSpot = value; }
        public TimeZoneInfo TimeZone { set => _timeZone = value; }
    }
}
