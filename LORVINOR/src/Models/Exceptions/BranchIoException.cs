/*
 * Exception that only passes its message through to the base Exception.
 */
using System;

namespace LORVINOR.Models.Exceptions
{
    public class BranchIoException : Exception
    {
        public BranchIoException(String message)
            : base(message)
        {
        }
    }
}
