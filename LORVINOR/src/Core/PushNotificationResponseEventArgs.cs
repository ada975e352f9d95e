/*
 * Event data describing a response to a push notification: the payload, an identifier, a category
 * type and an optional result string.
 */
using System;
using System.Collections.Generic;

namespace LORVINOR.Core
{
    public class PushNotificationResponseEventArgs : EventArgs
    {
        readonly IDictionary<string, object> _data;
        readonly string _identifier;
        readonly NotificationCategoryType _type;
        readonly string _result;

        public string Identifier
        {
            get { return _identifier; }
        }

        public IDictionary<string, object> Data
        {
            get { return _data; }
        }

        public NotificationCategoryType Type
        {
            get { return _type; }
        }

        public string Result
        {
            get { return _result; }
        }

        /// <summary>
        /// Only data is required; identifier defaults to an empty string, type to Default and
        /// result to null, so an empty Identifier or a null Result means the caller passed nothing.
        /// </summary>
        public PushNotificationResponseEventArgs(IDictionary<string, object> data, string identifier="", NotificationCategoryType type = NotificationCategoryType.Default, string result = null)
        {
            _data = data;
            _identifier = identifier;
            _type = type;
            _result = result;
        }
    }
}
