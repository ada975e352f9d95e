using System.Collections.Generic;
using System.Linq;

namespace LORVINOR.Core
{
    /// <summary>
    /// Whether a value holds something: a string with text, a list with items.
    /// </summary>
    public static class Checker
    {
        public static bool IsInititalized(string value) => !string.IsNullOrEmpty(value);

        public static bool IsInititalized<T>(IEnumerable<T> values) => values != null && values.Any();
    }
}
