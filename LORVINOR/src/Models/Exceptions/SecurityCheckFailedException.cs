/*
 * Puts the given device type into the message, so "tablet" gives "device type: tablet".
 */
using System;

namespace LORVINOR.Models.Exceptions
{
    public class SecurityCheckFailedException : Exception
    {
        const string deviceTypeTemplate = "device type: {0}";

        public SecurityCheckFailedException(string deviceType)
            : base(string.Format(deviceTypeTemplate, deviceType))
        {
        }
    }
}
