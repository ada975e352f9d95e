/*
 * View model for one workout video in a list. The caller fills its data through public setters
 * after construction. It offers a tag search, a comma-joined display string of the tag titles, and
 * adds the video's TrackingId to the analytics properties. Tags must be set to a non-null list
 * before SearchTags or TagsListDisplay is used.
 */
using System.Collections.Generic;
using LORVINOR.Core;
using System;
using LORVINOR.Utilities;
using Xamarin.Forms;
using LORVINOR.Models;

namespace LORVINOR.Forms
{
    public class WorkoutVideoItemViewModel : ViewModelBase
    {
        public string Duration { get; set; }
        public string Description { get; set; }
        public string ThumbnailURL { get; set; }
        public string VideoURL { get; set; }
        public List<WorkoutVideoTagViewModel> Tags { get; set; }
        public List<string> Tips { get; set; }
        public string TrackingId { get; set; }


        /// <summary>
        /// Does a culture-aware, case-insensitive substring match on tag titles and skips null
        /// titles. It returns true at the first match and false when Tags is empty. An empty query
        /// matches any tag that has a title, because IndexOf returns 0.
        /// </summary>
        public bool SearchTags(string searchQuery)
        {
            foreach (var tag in Tags)
                if (tag.Title != null && tag.Title.IndexOf(searchQuery, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    return true;
            return false;
        }

        public string TagsListDisplay
        {
            get
            {
                var _strName = string.Empty;
                // Each title goes through Capitalized and is followed by ",  " (a comma and two
                // spaces), except the last. A null title adds nothing, but its separator is still
                // appended.
                for (var i = 0; i < Tags.Count; i++)
                {
                    if (i < (Tags.Count - 1))
                    {
                        _strName += Tags[i].Title?.Capitalized() + ",  ";
                    }
                    else
                    {
                        _strName += Tags[i].Title?.Capitalized();
                    }
                }
                return _strName;
            }
        }

        public WorkoutVideoItemViewModel(ContentPageBase page) : base(page)
        {

        }

        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            // Starts from the base properties and adds or overwrites ExerciseId with TrackingId.
            var properties = base.GetAnalyticsPropertiesForCommand(command);
            properties.AddOrUpdate(Analytics.PropertyKeys.ExerciseId, TrackingId);
            return properties;
        }
    }
}
