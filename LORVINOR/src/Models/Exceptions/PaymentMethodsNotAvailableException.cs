/*
 * Parameterless exception whose type alone tells the catching code what failed.
 */
using System;

namespace LORVINOR.Models.Exceptions
{
    public class PaymentMethodsNotAvailableException : Exception
    {
        public PaymentMethodsNotAvailableException()
        {
        }
    }
}
