/*
 * Exception that hands the given message straight to the base Exception.
 */
using System;

namespace LORVINOR.Models.Exceptions
{
    public class WorkoutException : Exception
    {
        public WorkoutException(string message)
                    : base(message)
        {
        }
    }
}
