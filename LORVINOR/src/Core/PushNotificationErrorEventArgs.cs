/*
 * Event data for a push notification failure; Type is a public writable field, while Message is
 * fixed by the constructor.
 */
using System;

namespace LORVINOR.Core
{
	public class PushNotificationErrorEventArgs : EventArgs
	{
		public PushNotificationErrorType Type;
		readonly string _message;

        public string Message
        {
            get { return _message; }
        }

        public PushNotificationErrorEventArgs(PushNotificationErrorType type,string message)
        {
            Type = type;
            _message = message;
        }
    }

}
