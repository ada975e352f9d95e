/*
 * Provides a process-wide logger through Logger.Current, which starts as a private NLog-backed
 * implementation and can be replaced by assigning any other ILogger. The default implementation
 * sets up NLog lazily, on the first message logged. It adds a console target and a daily file
 * target, each with a rule that passes every logger name at Trace level and above. It then
 * reconfigures existing loggers and caches one logger instance. GetLogFileContents finds the file
 * target by name and reads the file for the current date.
 */
using System;
using System.IO;
using NLog;
using NLog.Layouts;
using NLog.Targets;
using NLog.Config;
using NLog.Time;

namespace LORVINOR.Utilities
{
    public class Logger
    {
        // Set such that trace-level logging by default
        // Can be overridden in app code
        public static ILogger Current { get; set; } = new DefaultLogger();

        /// <summary>
        /// Every log method goes through the NLogLogger property, so NLog setup happens once, on
        /// the first message written.
        /// </summary>
        private class DefaultLogger : ILogger
        {
            /// <summary>
            /// Minimum level for both rules; Trace is NLog's lowest level, so every message passes
            /// both targets.
            /// </summary>
            private readonly LogLevel CurrentLevel = LogLevel.Trace;

            private static readonly string ConsoleTargetName = "console";
            private readonly string FileTargetName = "file";

            /// <summary>
            /// Guards the one-time setup so that concurrent first calls add the targets and rules
            /// only once.
            /// </summary>
            private readonly object LoggerInstanceLock = new object();

            public DefaultLogger()
            {
                // No code necessary
            }

            private NLog.ILogger loggerInstance;
            private NLog.ILogger NLogLogger
            {
                get
                {
                    lock (LoggerInstanceLock)
                    {
                        if (loggerInstance == null)
                        {
                            // Shared layout for both targets: upper-case level, long date, call
                            // site, then message; skipFrames=1 steps past the wrapper method that
                            // calls NLog so the app's calling method is reported.
                            var format = "[${uppercase:${level}}] ${longdate} ${callsite:skipFrames=1} ${message}";

                            var consoleTarget = new ConsoleTarget { Layout = format };
                            var consoleLoggingRule = new LoggingRule("*", CurrentLevel, consoleTarget);
                            // A new configuration is created only when none is loaded, so the
                            // targets are added next to any existing setup rather than replacing
                            // it.
                            if (LogManager.Configuration == null)
                            {
                                LogManager.Configuration = new LoggingConfiguration();
                            }
                            LogManager.Configuration.AddTarget(ConsoleTargetName, consoleTarget);
                            LogManager.Configuration.LoggingRules.Add(consoleLoggingRule);

                            // Files go in an NLog folder under local application data, one file
                            // per day named by the short date.
                            string dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                            var fileTarget = new FileTarget
                            {
                                FileName = dir + "/NLog/${shortdate}.log",
                                Layout = format
                            };
                            var fileLoggingRule = new LoggingRule("*", CurrentLevel, fileTarget);
                            LogManager.Configuration.AddTarget(FileTargetName, fileTarget);
                            LogManager.Configuration.LoggingRules.Add(fileLoggingRule);

                            // Applies the newly added rules to loggers that were already created.
                            LogManager.ReconfigExistingLoggers();

                            // Cached and returned on every later call without repeating the setup.
                            loggerInstance = LogManager.GetCurrentClassLogger();
                        }

                        return loggerInstance;
                    }
                }
            }

            public string GetLogFileContents()
            {
                // Looks the target up by the name used in setup; null when there is no
                // configuration or no such target, as happens before the first message unless a
                // target with that name already exists.
                var target = LogManager.Configuration?.FindTargetByName(FileTargetName) as FileTarget;
                if (target == null)
                {
                    return null;
                }
                // Renders the file-name layout with the current time so the shortdate part
                // resolves to today's file.
                string path = target.FileName.Render(new LogEventInfo { TimeStamp = DateTime.Now });
                if (File.Exists(path))
                {
                    // Result is the path, a blank line, then the full file text; null when today's
                    // file does not exist yet.
                    return string.Format("{0}\n\n{1}",path,File.ReadAllText(path));
                }
                return null;
            }

            public void Fatal(string format, params object[] arg)
            {
                NLogLogger?.Fatal(format, arg);
            }

            public void Error(Exception ex, string logPrefix = null)
            {
                // Prefix and exception go through a fixed two-placeholder format, so the exception
                // text is never treated as a format string.
                NLogLogger?.Error("{0} {1}", logPrefix, ex);
            }

            public void Warn(string format, params object[] arg)
            {
                NLogLogger?.Warn(format, arg);
            }

            public void Info(string format, params object[] arg)
            {
                NLogLogger?.Info(format, arg);
            }

            public void Debug(string format, params object[] arg)
            {
                NLogLogger?.Debug(format, arg);
            }

            public void Trace(string format, params object[] arg)
            {
                NLogLogger?.Trace(format, arg);
            }
        }
    }
}
