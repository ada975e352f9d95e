/*
 * Immutable notification response holding an identifier, a payload dictionary, a category type and
 * a result string, all set once in the constructor.
 */
using System.Collections.Generic;

namespace LORVINOR.Core
{
    public class NotificationResponse
    {
        private readonly string _identifier;
        private readonly IDictionary<string, object> _data;
        private readonly NotificationCategoryType _type;
        private readonly string _result;

        public string Identifier => _identifier;
        public IDictionary<string, object> Data => _data;
        public NotificationCategoryType Type => _type;
        public string Result => _result;

        public NotificationResponse(IDictionary<string, object> data, string identifier = "", NotificationCategoryType type = NotificationCategoryType.Default, string result = null)
        {
            _identifier = identifier;
            // The dictionary reference is stored as given, so later changes made by the caller
            // show through Data.
            _data = data;
            _type = type;
            _result = result;
        }
    }
}
