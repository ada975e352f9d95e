/*
 * Carries a stack trace string from the caller, which StackTrace returns in place of the one the
 * runtime records.
 */
using System;

namespace LORVINOR.Models.Exceptions
{
    public class AddPaymentMethodException : Exception
    {
        readonly string _stackTraceInternal;

        public AddPaymentMethodException(string stackTrace)
        {
            _stackTraceInternal = stackTrace;
        }
        public override string StackTrace
        {
            get { return _stackTraceInternal; }
        }
    }
}
