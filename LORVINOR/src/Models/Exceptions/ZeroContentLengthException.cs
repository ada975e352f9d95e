/*
 * Parameterless exception whose StackTrace returns the private _stackTrace field instead of the
 * runtime trace.
 */
using System;

namespace LORVINOR.Models.Exceptions
{
    public class ZeroContentLengthException : Exception
    {
        readonly string _stackTrace;

        public ZeroContentLengthException() 
        {
        }

        public override string StackTrace { get => _stackTrace; }
    }
}
