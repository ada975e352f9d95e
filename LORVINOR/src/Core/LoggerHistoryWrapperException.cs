using System;
using System.Linq.Expressions;
using Acr.UserDialogs;
using LORVINOR.Utilities;
namespace LORVINOR.Core
{
	/// <summary>
	/// Exception subclass whose concrete type tells manual log submissions apart from automatic
	/// ones in crash analytics; it is never thrown, only tracked.
	/// </summary>
	public class LoggerHistoryWrapperException : Exception
	{
        /*
        This essentially is a wrapper for exception type. I am able to determine exception from outside the library by Type Checking 
        When I am sending this manually (after a crash). The intention is determine what kind of exception is been sent to the Database
        */
        protected LoggerHistoryWrapperException(string logHistory) : base(logHistory)
		{
		}
        /// <summary>
        /// Tracks the log.
        /// </summary>
        public static void Track(bool triggeredManually, string prefixText = null)
		{
			try
			{
				IAppConfiguration appConfiguration = AppConfiguration.Current;

				// Returns before reading the log file when submission is disabled in settings, so
				// nothing is sent and no toast is shown.
				if (appConfiguration.Get(x => x.Settings.DisableAnalyticsLogSubmission))
					return;

				var gatherData = Logger.Current.GetLogFileContents();

				// The prefix goes on its own line ahead of the log, so it leads the exception
				// message; null or whitespace-only prefixes are dropped.
				if (!string.IsNullOrWhiteSpace(prefixText))
					gatherData = $"{prefixText}\n{gatherData}";

				//The idea of this was to be able to group Triggered Manually vs Automatically.
				LoggerHistoryWrapperException data = (triggeredManually) ?
					new LoggerHistoryWrapperException(gatherData) : new LoggerHistoryWrapperExceptionAuto(gatherData);

				Analytics.Current.TrackException(data);

				ToastConfig toastConfig = new ToastConfig($"Logs Sent.")
				{
					BackgroundColor = System.Drawing.Color.White,
					MessageTextColor = System.Drawing.Color.Black,
					Duration = TimeSpan.FromMilliseconds(1000),
					Position = ToastPosition.Bottom
				};

				UserDialogs.Instance.Toast(toastConfig);
			}
			catch (Exception exception)
			{
				// Any failure, including in the config read or toast, is logged and tracked rather
				// than rethrown, so callers never see an exception from here.
				Logger.Current.Error(exception);
				Analytics.Current.TrackException(exception);
			}
		}
        /// <summary>
        /// Used when triggeredManually is false, so the two paths group under different exception
        /// types.
        /// </summary>
        internal class LoggerHistoryWrapperExceptionAuto : LoggerHistoryWrapperException
		{
			internal LoggerHistoryWrapperExceptionAuto(string logHistory) : base(logHistory){}
		}
	}
}
