/*
 * Event data carrying a push notification's payload as a string-keyed dictionary, stored by
 * reference exactly as given, null included.
 */
using System;
using System.Collections.Generic;

namespace LORVINOR.Core
{
    public class PushNotificationDataEventArgs: EventArgs
    {
        readonly IDictionary<string, object> _data;

        public IDictionary<string, object> Data
        {
            get { return _data; }
        }

        public PushNotificationDataEventArgs(IDictionary<string, object> data)
        {
            _data = data;
        }
    }
}
