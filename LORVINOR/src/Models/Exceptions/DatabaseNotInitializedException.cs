/*
 * Parameterless, serializable exception declared in the mock API proxy namespace.
 */
using System;

namespace LORVINOR.APIProxy.Mock
{
    [Serializable]
    public class DatabaseNotInitializedException : Exception
    {
        public DatabaseNotInitializedException()
        {
        }
    }
}
