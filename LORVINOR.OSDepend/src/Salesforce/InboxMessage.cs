/*
 * One inbox message with its id, subject, start date, URL, read flag and request id. Orig keeps
 * the native object it was built from and is fixed after construction.
 */
using System;

namespace LORVINOR.OSDepend.Salesforce
{
    public class InboxMessage
    {
        public InboxMessage(object orig)
        {
            Orig = orig;
        }

        public string Id { get; set; }
        public string Subject { get; set; }
        public DateTime StartDate { get; set; }
        public string Url { get; set; }
        public bool IsRead { get; set; }
        public object Orig { get; private set; }
        public string RequestId { get; set; }
    }
}
