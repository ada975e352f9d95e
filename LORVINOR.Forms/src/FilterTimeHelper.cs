/*
 * Lets each TimeEnum member carry its time bounds as strings in an attribute, and converts a
 * member into a FilterTime. GetFilterTime asks GetFilterTimeHelperAttribute for the member's
 * attribute. That method reads the attribute by reflection once, then serves it from a static
 * cache keyed by type and then by name. GetFilterTime then parses the strings with
 * TimeSpan.TryParse.
 */
using System;
using System.Collections.Generic;
using LORVINOR.Utilities;
using System.Linq;
using System.Reflection;

namespace LORVINOR.Forms
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FilterTimeHelperAttribute : Attribute
    {
        public string StartTime { get; set; }

        public string EndTime { get; set; }
    }

    public static class FilterTimeHelperExtensions
    {
        /// <summary>
        /// Keyed first by enum type and then by the member name from ToString; holds the attributes
        /// already found.
        /// </summary>
        static Dictionary<Type, Dictionary<string, FilterTimeHelperAttribute>> quickAttributeLookup = new Dictionary<Type, Dictionary<string, FilterTimeHelperAttribute>>();

		public static FilterTime GetFilterTime(this LORVINOR.Forms.FilterChipsViewModel.TimeEnum value)
        {
            FilterTimeHelperAttribute attribute = GetFilterTimeHelperAttribute(value);

            // If both bounds parse, the result is an interval; if only EndTime parses, it is an
            // open-ended filter; if neither parses, it is a non-interval filter at TimeSpan.Zero.
            // A null StartTime, as on _30_MinutesPlus, fails TryParse and takes the second branch.
            if (TimeSpan.TryParse(attribute.StartTime, out TimeSpan start) && TimeSpan.TryParse(attribute.EndTime, out TimeSpan end))
            {
                return new FilterTime(start, end);
            }
            else if (TimeSpan.TryParse(attribute.EndTime, out TimeSpan endTime))
            {
                return new FilterTime(endTime);
            }

            return new FilterTime(TimeSpan.Zero);
        }

		private static FilterTimeHelperAttribute GetFilterTimeHelperAttribute(this LORVINOR.Forms.FilterChipsViewModel.TimeEnum value)
        {
            Type enumType = typeof(LORVINOR.Forms.FilterChipsViewModel.TimeEnum);

            if (quickAttributeLookup.ContainsKey(enumType) && quickAttributeLookup[enumType].ContainsKey(value.ToString()))
            {
                return quickAttributeLookup[enumType][value.ToString()];
            }

            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Parameter must be an TimeEnum type");
            }

            MemberInfo[] memInfo = enumType.GetMember(value.ToString());
            MemberInfo declaredType = memInfo?.FirstOrDefault(m => m.DeclaringType == enumType);

            FilterTimeHelperAttribute attribute = (FilterTimeHelperAttribute)(declaredType?.GetCustomAttributes(typeof(FilterTimeHelperAttribute), false)).FirstOrDefault();
            // A missing attribute is reported through PFAssert.Fail and is not cached, so the
            // reflection lookup runs again on every later call for that value.
            if (attribute == null)
            {
                LORVINOR.Utilities.PFAssert.Fail($"FilterTimeHelperAttribute missing for value: '{value}'");
            }
            else
            {
                if (!quickAttributeLookup.ContainsKey(enumType))
                {
                    quickAttributeLookup.AddOrUpdate(enumType, new Dictionary<string, FilterTimeHelperAttribute>());
                }

                quickAttributeLookup[enumType].AddOrUpdate(value.ToString(), attribute);
            }

            return attribute;
        }
    }

}
