/*
 * Builds a display item for a scheduled live workout from a service DTO. It converts the date to
 * local time and keeps the non-null content type labels. Whether the item can be watched depends
 * on the labels containing the premium key and on an access flag that is set separately.
 */
using LORVINOR.Core.Extensions;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVINOR.Models
{
    public class LiveWorkoutScheduleItem
    {
        private const int HoursInDay = 24;

        private const string ContentTypePremiumKey = "PREMIUM";
        private const string ContentTypeFreeKey = "FREE";

        public LiveWorkoutScheduleItem()
        {

        }

        public LiveWorkoutScheduleItem(LiveStreamScheduleDto dto) : this()
        {
            // A null DTO leaves every property at its default, including a null ContentTypes list,
            // which the content type properties below would then dereference.
            if (dto == null)
            {
                return;
            }

            // A missing date falls back to the current local time.
            Date = dto.Date?.ToLocalTime() ?? DateTime.Now;
            Description = dto.Name;
            Url = dto.Url;

            var contentTypes = new List<string>();
            // dto.ContentType must not be null to be enumerated. Null entries inside it are
            // dropped.
            foreach (var contentType in dto.ContentType)
            {
                contentTypes.AddIfNotNull(contentType);
            }
            SourceType = dto.SourceType;
            ContentTypes = contentTypes;
        }

        public LiveStreamSourceType? SourceType { get; set; }

        public DateTime Date { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// True while now is no later than local midnight at the end of the item's day. Example: an
        /// item at 18:00 on the 5th reads true until 00:00 on the 6th.
        /// </summary>
        public bool IsFinished => DateTime.Now <= Date.Date.AddHours(HoursInDay);

        /// <summary>
        /// Non-premium items are always watchable. Premium items are watchable only when
        /// HasAccessForPremiumContent is true.
        /// </summary>
        public bool IsAvailableWatching => !IsPremiumContent || HasAccessForPremiumContent;

        public List<string> ContentTypes { get; set; }

        public string ContentTypesString => !ContentTypes.Any() ? string.Empty : string.Join(", ", ContentTypes);

        /// <summary>
        /// The match is exact and case-sensitive against "PREMIUM".
        /// </summary>
        public bool IsPremiumContent => ContentTypes.Contains(ContentTypePremiumKey);

        public bool HasAccessForPremiumContent { get; set; }
    }
}
