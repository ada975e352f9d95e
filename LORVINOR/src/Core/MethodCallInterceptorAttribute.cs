/*
 * A method-decorator attribute whose hooks log entry, exit and exceptions of the code it marks.
 * Init records the declaring type and method name once. OnEntry and OnExit then write debug lines
 * when enabled. Exceptions, whether thrown directly or from a faulted task, go through
 * LogException, which writes to the local logger and reports to analytics as the two flags allow.
 * By default entry logging is on and exit logging is off.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using MethodDecorator.Fody.Interfaces;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    [AttributeUsage(AttributeTargets.Class
                    | AttributeTargets.Constructor
                    | AttributeTargets.Method |
                    AttributeTargets.Assembly |
                    AttributeTargets.Module, AllowMultiple = false)]
    public class MethodCallInterceptorAttribute : Attribute, IMethodDecorator
    {
        private string methodName = string.Empty;

        public bool OnEntryEnabled { get; set; } = true;

        public bool OnExitEnabled { get; set; }

        public bool LogExceptionsLocally { get; set; } = true;

        public bool LogExceptionsRemotely { get; set; } = true;

        public string OnEntryLogPrefix { get; set; } = "Executing";

        public string OnExitLogPrefix { get; set; } = "Finished";

        public string OnExceptionLogPrefix { get; set; } = "Exception Thrown";

        public void Init(object instance, MethodBase method, object[] args)
        {
            // Null-conditional access means a missing method gives just "." instead of throwing.
            methodName = $"{method?.DeclaringType?.FullName}.{method?.Name}";
        }

        public void OnEntry()
        {
            if (OnEntryEnabled)
            {
                Logger.Current.Debug("{0} {1}", OnEntryLogPrefix, methodName);
            }
        }

        public void OnExit()
        {
            if (OnExitEnabled)
            {
                Logger.Current.Debug("{0} {1}", OnExitLogPrefix, methodName);
            }
        }

        public void OnException(Exception exception)
        {
            LogException(exception);
        }

        public void OnTaskContinuation(Task task)
        {
            // The continuation runs only for a faulted task, so completed or cancelled tasks log
            // nothing; the task is not awaited here.
            task.ContinueWith(OnTaskFaulted, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void OnTaskFaulted(Task task)
        {
            if (task?.Exception != null)
            {
                // task.Exception is an AggregateException wrapping the inner failures, so that
                // wrapper is what gets logged and tracked.
                LogException(task.Exception);
            }
        }

        private void LogException(Exception exception)
        {
            if (LogExceptionsLocally)
            {
                Logger.Current.Error(exception, $"{OnExceptionLogPrefix} {methodName}");
            }

            if (LogExceptionsRemotely)
            {
                Analytics.Current.TrackException(exception);
            }
        }
    }
}
