/*
 * Exception carrying a message, with StackTrace overridden to return the private _stackTrace
 * field.
 */
using System;

namespace LORVINOR.Models.Exceptions
{
    public class MarketingCloudInitException :Exception
    {
        private readonly string _stackTrace;

        public MarketingCloudInitException(string message) : base(message)
        {
        }

        public override string StackTrace => _stackTrace;
    }
}
