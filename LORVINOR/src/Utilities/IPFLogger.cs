/*
 * Defines the logging contract: format-string messages at six levels, exception logging with an
 * optional prefix, reading the log file's text, a force-detail flag and the fixed log file name.
 */
using System;
using LORVINOR;
using LORVINOR.Utilities;

namespace LORVINOR.Utilities
{
	public interface IPFLogger
	{
		void Fatal(string format, params object[] arg);
		void Error(Exception ex, string logPrefix = null);
		void Warn(string format, params object[] arg);
		void Info(string format, params object[] arg);
		void Debug(string format, params object[] arg);
		void Trace(string format, params object[] arg);

		string GetLogFileContents();
		bool DetailLogForceEnabled { get; set; }

		public static string LogFileName => "PFLog.log";
	}
}
