/*
 * Renders a Bundle or a string dictionary as one comma-joined line for logging, and returns "null"
 * for a null input.
 */
using Android.OS;
using System.Collections.Generic;
using System.Linq;

namespace LORVINOR.OSDepend.Android
{
    public static class DebugExtension
    {
        /// <summary>
        /// Each entry is formatted as "key" + "value " with a space inside the second quotes, for
        /// example "a" + "1 ", "b" + "2 ". A null value prints as empty.
        /// </summary>
        public static string AsPrintableString(this Bundle bundle) =>
            bundle == null
                ? "null"
                : string.Join(", ",
                    bundle?.KeySet().Select(key => string.Format("\"{0}\" + \"{1} \"", key, bundle.Get(key))));

        /// <summary>
        /// For logging only, each entry rendered as for a bundle.
        /// </summary>
        public static string AsPrintableString(this IDictionary<string, string> dictionary) =>
            dictionary == null
                ? "null"
                : string.Join(", ",
                    dictionary.Select(entry => string.Format("\"{0}\" + \"{1} \"", entry.Key, entry.Value)));
    }
}
