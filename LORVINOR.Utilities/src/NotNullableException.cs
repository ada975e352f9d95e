/*
 * Exception that always carries the same fixed message about null.
 */
using System;

namespace LORVINOR.Utilities
{
    public class NotNullableException : Exception
    {
        public NotNullableException() : base("Type cannot be set to null")
        {
        }
    }
}
