/*
 * Event data carrying a push notification registration token string, set once in the constructor.
 */
using System;

namespace LORVINOR.Core
{
	public class PushNotificationTokenEventArgs : EventArgs
	{
		readonly string _token;

        public string Token
        {
            get { return _token; }
        }

        public PushNotificationTokenEventArgs(string token)
        {
            _token = token;
        }
    }
}
