namespace LORVINOR.Forms
{
    using LORVINOR.Core;
    using LORVINOR.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Forms;

    /// <summary>
    /// Wraps one parameterless sync action or async function as an ICommand. When blocking is on,
    /// CanExecute reports false while a run is in progress. Each completed run is logged locally
    /// and to analytics as configured.
    /// </summary>
    public class ExtendedCommand : ICommand
    {
        private readonly Func<Task> functionToExecuteAsync;

        private readonly Action actionToExecuteSync;

        private readonly bool blockWhileExecuting;

        private readonly string commandNameForLogging;

        private readonly bool logLocally;

        private readonly bool logToAnalyticsService;

        private readonly IExtendedCommandAnalyticsPropertySource propertySource;

        private readonly object isBusyLock = new object();

        private bool isBusy = false;

        private readonly bool needsNetworkConnection;

        private readonly bool canExecuteWhenBlocked;

        private readonly bool feedbackGenerator;

        private IExecutionDelegate executionDelegate = null;

        public ExtendedCommand(Func<Task> functionToExecuteAsync, IExecutionDelegate executionDelegate, string commandName, bool blockWhileExecuting = true, bool logLocally = true, bool logToAnalyticsService = true, IExtendedCommandAnalyticsPropertySource propertySource = null, bool needsNetworkConnection = false)
            : this(commandName, executionDelegate, blockWhileExecuting, logLocally, logToAnalyticsService, propertySource, needsNetworkConnection)
        {
            this.functionToExecuteAsync = functionToExecuteAsync;
        }

        /// <summary>
        /// A command with no execution delegate: it is named after the analytics event, else the
        /// calling member, and never blocked by a view model.
        /// </summary>
        public ExtendedCommand(Func<Task> action, string analyticsEvent = null, [CallerMemberName] String calledCommandName = "")
            : this(analyticsEvent ?? calledCommandName, null, true, true, true)
        {
            this.functionToExecuteAsync = action;
        }

        public ExtendedCommand(Action action, string analyticsEvent = null, [CallerMemberName] String calledCommandName = "")
            : this(analyticsEvent ?? calledCommandName, null, true, true, true)
        {
            this.actionToExecuteSync = action;
        }

        /// <summary>
        /// The default name is built from the delegate's type name, so executionDelegate must not
        /// be null with these overloads. CallerMemberName fills in the calling member, such as the
        /// command property being initialized.
        /// </summary>
        public ExtendedCommand(Func<Task> functionToExecuteAsync, IExecutionDelegate executionDelegate, bool blockWhileExecuting = true, bool logLocally = true, bool logToAnalyticsService = true, IExtendedCommandAnalyticsPropertySource propertySource = null, [CallerMemberName] String calledCommandName = "")
            : this
                (
                    GetCommandDefaultAnalyticsName(executionDelegate, calledCommandName),
                    executionDelegate,
                    blockWhileExecuting,
                    logLocally,
                    logToAnalyticsService,
                    propertySource
                )
        {
            this.functionToExecuteAsync = functionToExecuteAsync;
        }

        public ExtendedCommand(Action actionToExecuteSync, IExecutionDelegate executionDelegate, string commandName, bool blockWhileExecuting = true, bool logLocally = true, bool logToAnalyticsService = true, IExtendedCommandAnalyticsPropertySource propertySource = null)
            : this(commandName, executionDelegate, blockWhileExecuting, logLocally, logToAnalyticsService, propertySource)
        {
            this.actionToExecuteSync = actionToExecuteSync;
        }

        public ExtendedCommand(Action actionToExecuteSync, IExecutionDelegate executionDelegate, bool blockWhileExecuting = true, bool logLocally = true, bool logToAnalyticsService = true, IExtendedCommandAnalyticsPropertySource propertySource = null, [CallerMemberName] String calledCommandName = "")
            : this
                (
                    GetCommandDefaultAnalyticsName(executionDelegate, calledCommandName),
                    executionDelegate,
                    blockWhileExecuting,
                    logLocally,
                    logToAnalyticsService,
                    propertySource
                )
        {
            this.actionToExecuteSync = actionToExecuteSync;
        }

        /// <summary>
        /// Registration happens before the name is set. The public constructors assign the action
        /// only after this body returns, so RegisterCommand sees a command that has neither yet.
        /// </summary>
        protected ExtendedCommand(string commandName, IExecutionDelegate executionDelegate, bool blockWhileExecuting, bool logLocally, bool logToAnalyticsService, IExtendedCommandAnalyticsPropertySource propertySource = null, bool needsNetworkConnection = false, bool canExecuteWhenBlocked = false, bool feedbackGenerator = false)
        {
            this.needsNetworkConnection = needsNetworkConnection;
            this.canExecuteWhenBlocked = canExecuteWhenBlocked;
            this.feedbackGenerator = feedbackGenerator;
            this.blockWhileExecuting = blockWhileExecuting;
            this.logLocally = logLocally;
            this.logToAnalyticsService = logToAnalyticsService;
            this.propertySource = propertySource;
            this.executionDelegate = executionDelegate;

            if (this.executionDelegate != null)
                this.executionDelegate.RegisterCommand(this);

            // A blank name is reported but is not fatal. The fallback keeps the logging name
            // non-empty for every instance.
            if (!String.IsNullOrWhiteSpace(commandName))
            {
                commandNameForLogging = commandName;
            }
            else
            {
                PFAssert.Fail("All ExtendedCommands should have a non-empty CommandName for logging purposes.", false);
                commandNameForLogging = "Unknown";
            }
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets called by the UI (or viewmodel) to determine if the command is currently eligible for execution.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            // A blocked delegate vetoes every command registered with it, whatever
            // blockWhileExecuting says.
            if (this.executionDelegate != null && !this.canExecuteWhenBlocked)
            {
                if (this.executionDelegate.IsBlocked())
                {
                    return false;
                }
            }

            // Don't execute while we're still doing some action.
            return !blockWhileExecuting || !isBusy;
        }

        /// <summary>
        /// Gets called by whoever needs to execute the command's critical actions.
        /// </summary>
        public async void Execute(object parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            if (needsNetworkConnection && Xamarin.Essentials.Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
            {
                await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(LORVINOR.Forms.Resources.Strings.General_Error_NoInternet);
                return;
            }

            if (feedbackGenerator)
            {
                Xamarin.Essentials.HapticFeedback.Perform(Xamarin.Essentials.HapticFeedbackType.Click);
            }

            // isBusy is set even when blocking is off, and the delegate is asked to re-evaluate
            // its blocked status after each change of the flag.
            lock (isBusyLock)
            {
                // Indicate that we are currently busy doing something.
                isBusy = true;

                if (executionDelegate != null)
                {
                    executionDelegate.ReevaluateBlockedStatus();
                }
            }

            try
            {
                // The function runs synchronously until its first incomplete await, so a sync
                // action has finished by the time this returns. When not blocking, the task is
                // never awaited here. Logging and the finally block then run right away, clearing
                // isBusy while an async function may still be running.
                var task = ExecuteFunction(parameter);

                // It's a bit risky running this in a non async fashion, but sometimes
                // we're forced to (i.e. ItemTapped, need to deselect)
                if (blockWhileExecuting)
                {
                    // Only blocking runs are handed to the delegate to track.
                    if (executionDelegate != null)
                    {
                        executionDelegate.TrackBlockingTask(task);
                    }

                    await task;
                }

                // Log command execution locally and/or to our analytics service
                // Our logging framework doesn't tolerate "" as a command name it seems.
                if (!String.IsNullOrWhiteSpace(commandNameForLogging))
                {
                    if (logLocally)
                    {
                        Logger.Current.Debug("Command Executed: {0}", commandNameForLogging);
                    }

                    if (logToAnalyticsService)
                    {
                        // Analytics needs both the per-command flag and the app-wide setting, and
                        // the setting is read again on every run.
                        if (AppConfiguration.Current.Get(config => config.Settings.LogCommandExecutionsToAnalyticsService))
                        {
                            // Pass our command name as part of the properties hash
                            Analytics.Current.TrackEvent(Core.Analytics.EventKeys.CommandExecuted, GetAnalyticsProperties(parameter));
                        }
                    }
                }
            }
            finally
            {
                // This runs even if the awaited task throws, so a failed blocking run never leaves
                // the command marked busy.
                lock (isBusyLock)
                {
                    // We're no longer busy.
                    isBusy = false;

                    if (executionDelegate != null)
                    {
                        executionDelegate.ReevaluateBlockedStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the event properties in order: the command's own source, then the name, then the
        /// parameter's properties. Writing the name after the source overrides any CommandName the
        /// source set. Whether the parameter's properties can replace it depends on Merge. Any
        /// failure yields an empty set without the name, so the event is still tracked and the run
        /// is not interrupted.
        /// </summary>
        private AnalyticsProperties GetAnalyticsProperties(object parameter)
        {
            try
            {
                var analyticsProperties = propertySource?.GetAnalyticsPropertiesForCommand(this) ?? new AnalyticsProperties();

                // This will give us the best chance to get a human readable command name. We can always
                // normalize more later if needed.
                analyticsProperties.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.CommandName, commandNameForLogging);

                // Determine if our parameter has a source of properties as well, if it does merge those in too.
                if (parameter != null && parameter is IExtendedCommandAnalyticsPropertySource)
                {
                    // A parameter source that returns null is treated as having no properties.
                    var parameterProperties = (parameter as IExtendedCommandAnalyticsPropertySource).GetAnalyticsPropertiesForCommand(this) ?? new Dictionary<string, string>();

                    analyticsProperties.Merge(parameterProperties);
                }

                return analyticsProperties;
            }
            catch (Exception)
            {
                PFAssert.Fail("Exception thrown while gathering properties for ExtendedCommand analytics.", false);

                return new AnalyticsProperties();
            }
        }

        /// <summary>
        /// Call this whenever the backing PropertyChanged event should be raised on the populating ICommand CanExecute method.
        /// This is usually after long executing ICommand, but some not property bound state changes outside a data binding.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            try
            {
                // Only the scheduling is inside the try. An exception thrown by a handler surfaces
                // later on the main thread, not here.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // NOTE: When the CanExecute changed event is raised before the command actually completes, it causes some locking and the ExecuteAsync
                    // method to hang until you move the screen. To compensate we'll try to run the command on the UI thread in RaiseCanExecuteChanged
                    // to alleviate the hang a bit.
                    CanExecuteChanged?.Invoke(this, null);
                });
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
            }
        }

        /// <summary>
        /// Returns false when no parameterless delegate was given, which tells
        /// ExtendedCommand&lt;T&gt; to try its typed delegates. The async function wins if both are
        /// set.
        /// </summary>
        protected virtual async Task<bool> ExecuteFunction(object parameter)
        {
            var executed = false;

            if (null != functionToExecuteAsync)
            {
                await functionToExecuteAsync();
                executed = true;
            }
            else if (null != actionToExecuteSync)
            {
                actionToExecuteSync();
                executed = true;
            }

            return executed;
        }

        /// <summary>
        /// Example: a delegate of type FeedViewModel with calledCommandName RefreshCommand gives
        /// "FeedViewModel.RefreshCommand".
        /// </summary>
        protected static String GetCommandDefaultAnalyticsName(IExecutionDelegate executionDelegate, String commandName)
        {
            return executionDelegate.GetType().Name + "." + commandName;
        }
    }

    public sealed partial class ExtendedCommand<T> : ExtendedCommand
    {
        // There are some nice things about typed commands, namely being able to easily access the command parameter in the command implementation.
        // However, we also have to allow for people to use non typed commands in case the command doesn't have or need to use a param. In this case people
        // will use the base ExtendedCommand class directly.
        private readonly Func<T, Task> functionToExecuteAsyncWithParam;

        private readonly Action<T> actionToExecuteSyncWithParam;

        public ExtendedCommand(Action<T> actionToExecuteSyncWithParam, IExecutionDelegate executionDelegate, string commandName, bool blockWhileExecuting = true, bool logLocally = true, bool logToAnalyticsService = true, IExtendedCommandAnalyticsPropertySource propertySource = null)
            : base(commandName, executionDelegate, blockWhileExecuting, logLocally, logToAnalyticsService, propertySource)
        {
            this.actionToExecuteSyncWithParam = actionToExecuteSyncWithParam;
        }

        public ExtendedCommand(Func<T, Task> functionToExecuteAsyncWithParam, IExecutionDelegate executionDelegate, string commandName, bool blockWhileExecuting = true, bool logLocally = true, bool logToAnalyticsService = true, IExtendedCommandAnalyticsPropertySource propertySource = null, bool needsNetworkConnection = false)
            : base(commandName, executionDelegate, blockWhileExecuting, logLocally, logToAnalyticsService, propertySource, needsNetworkConnection)
        {
            this.functionToExecuteAsyncWithParam = functionToExecuteAsyncWithParam;
        }

        /// <summary>
        /// A command with no execution delegate, named after the calling member.
        /// </summary>
        public ExtendedCommand(Func<T, Task> action, [CallerMemberName] String calledCommandName = "")
            : base(calledCommandName, null, true, true, true)
        {
            this.functionToExecuteAsyncWithParam = action;
        }

        public ExtendedCommand(Action<T> actionToExecuteSyncWithParam, IExecutionDelegate executionDelegate, bool blockWhileExecuting = true, bool logLocally = true, bool logToAnalyticsService = true, IExtendedCommandAnalyticsPropertySource propertySource = null, [CallerMemberName] String calledCommandName = "")
            : this(actionToExecuteSyncWithParam, executionDelegate, ExtendedCommand.GetCommandDefaultAnalyticsName(executionDelegate, calledCommandName), blockWhileExecuting, logLocally, logToAnalyticsService, propertySource)
        {
        }

        public ExtendedCommand(Func<T, Task> functionToExecuteAsyncWithParam, IExecutionDelegate executionDelegate, bool blockWhileExecuting = true, bool logLocally = true, bool logToAnalyticsService = true, IExtendedCommandAnalyticsPropertySource propertySource = null, bool canExecuteWhenBlocked = false, bool feedbackGenerator = false, [CallerMemberName] String calledCommandName = "")
            : base(ExtendedCommand.GetCommandDefaultAnalyticsName(executionDelegate, calledCommandName), executionDelegate, blockWhileExecuting, logLocally, logToAnalyticsService, propertySource, false, canExecuteWhenBlocked, feedbackGenerator)
        {
            this.functionToExecuteAsyncWithParam = functionToExecuteAsyncWithParam;
        }

        /// <summary>
        /// Returns true if the parameter is null for
        /// reference type command parameters. Otherwise, see if 
        /// the parameter is of the correct type
        /// </summary>
        static bool IsValidParameter(object o)
        {
            // A non-null value must be a T. For T = int?, a boxed int passes, since boxing a
            // Nullable yields the underlying type.
            if (o != null)
                return o is T;

            // We allow nulls for classes
            // http://stackoverflow.com/a/7988328
            var t = typeof(T);
            // Null passes for reference types and Nullable<T> but not for a plain value type. With
            // T = int, a null parameter runs nothing.
            if (System.Nullable.GetUnderlyingType(t) != null)
                return true; // Nullable<T>

            return !t.GetTypeInfo().IsValueType; // if it's a value type and got here, it can't be nullable
        }

        protected override async Task<bool> ExecuteFunction(object parameter)
        {
            var executed = false;

            // An invalid parameter runs nothing and returns false.
            if (IsValidParameter(parameter))
            {
                // Parameterless delegates take priority, and the typed ones run only when the base
                // ran nothing.
                if (!await base.ExecuteFunction(parameter))
                {
                    if (functionToExecuteAsyncWithParam != null)
                    {
                        // For a reference-type or nullable T, a null parameter reaches the
                        // delegate as null.
                        await functionToExecuteAsyncWithParam((T)parameter);
                        executed = true;
                    }
                    else if (actionToExecuteSyncWithParam != null)
                    {
                        actionToExecuteSyncWithParam((T)parameter);
                        executed = true;
                    }
                }
            }

            return executed;
        }
    }
}
