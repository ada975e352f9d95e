/*
 * An exception type that adds no members or constructors to Exception.
 */
using System;

namespace LORVINOR.Utilities
{
    public class NotNullableException : Exception { }
}
