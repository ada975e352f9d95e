/*
 * Severity-level logging contract: Fatal down to Trace take a format and arguments, Error takes an
 * exception and optional prefix, plus log-file reading.
 */
using System;

namespace LORVINOR.Utilities
{
    public interface ILogger
    {
        string GetLogFileContents();

        void Fatal(string format, params object[] arg);

        void Error(Exception ex, string logPrefix = null);

        void Warn(string format, params object[] arg);

        void Info(string format, params object[] arg);

        void Debug(string format, params object[] arg);

        void Trace(string format, params object[] arg);
    }
}
