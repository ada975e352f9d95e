using System;
using System.Collections;
using System.Collections.Generic;
using LORVINOR.Core.Extensions;
using LORVINOR.Forms;
using Xamarin.Forms;

namespace LORVINOR.Utilities
{
    public static class UtilityExtensions
    {
        public static double Clamp(this double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        /// <summary>
        /// Whether the two values differ by more than the given number of decimals can show.
        /// </summary>
        public static bool NotEqualsWithPrecision(this double value, double other, int precision)
        {
            return Math.Abs(value - other) > Math.Pow(10, -precision);
        }

        /// <summary>
        /// Copies the other set's entries in, replacing those with the same key.
        /// </summary>
        public static void Merge(this IDictionary<string, string> properties, IDictionary<string, string> other)
        {
            properties.AddOrUpdate(other);
        }

        /// <summary>
        /// The value as text in the given format. When its whole part has more than maxDigits digits
        /// (-1: no limit) it is shown in thousands or millions ("12K"); truncate drops the fraction
        /// instead of rounding it.
        /// </summary>
        public static string TruncateNumber(this double value, string format, int maxDigits, bool truncate)
        {
            var suffix = string.Empty;
            foreach (var unit in new[] { "K", "M", "B" })
            {
                if (maxDigits <= 0 || Math.Abs(Math.Truncate(value)).ToString("0").Length <= maxDigits)
                    break;
                value /= 1000;
                suffix = unit;
            }
            if (truncate)
                value = Math.Truncate(value);
            return value.ToString(format) + suffix;
        }

        /// <summary>
        /// The collection's keys and values (the values of a repeated key joined by commas).
        /// </summary>
        public static Dictionary<string, string> ToDictionary(this System.Collections.Specialized.NameValueCollection collection)
        {
            var dictionary = new Dictionary<string, string>();
            foreach (string key in collection.AllKeys)
                if (key != null)
                    dictionary[key] = collection[key];
            return dictionary;
        }

        public static int GetCount(this IEnumerable items)
        {
            if (items is ICollection collection)
                return collection.Count;
            var count = 0;
            var enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
                count++;
            return count;
        }

        /// <summary>
        /// Whole minutes of the duration as text, rounded up when roundUp is set, else to the
        /// nearest minute.
        /// </summary>
        public static string GetTotalMinutesRounded(this TimeSpan duration, bool roundUp = false)
        {
            var minutes = roundUp ? Math.Ceiling(duration.TotalMinutes) : Math.Round(duration.TotalMinutes, MidpointRounding.AwayFromZero);
            return ((long)minutes).ToString();
        }

        /// <summary>
        /// Whether the view is laid out, visible with all its parents, and on a page that is shown.
        /// </summary>
        public static bool IsOnScreen(this VisualElement view)
        {
            if (view.Width <= 0 || view.Height <= 0)
                return false;
            Element element = view;
            while (element != null)
            {
                if (element is VisualElement visual && !visual.IsVisible)
                    return false;
                if (element is ContentPageBase page)
                    return page.IsVisibleOnScreen;
                element = element.Parent;
            }
            return false;
        }
    }
}
