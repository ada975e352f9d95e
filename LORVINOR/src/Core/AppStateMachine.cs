/*
 * Drives the app through a chain of AppState objects. Run moves to a state, announces it through
 * StateChangeEvent, runs it as a task and follows the NextState it returns until that is null. A
 * pending deep link is kept alongside; it is rechecked against the current state on every change
 * and handed to the flow controller once a state accepts it. Deprecation checks can push the
 * machine into DeprecatedState or, once the client is supported again, start a logout. linkLock
 * guards PendingLink across SetLink, SetLinkHandled and the state-change announcement.
 */
using LORVINOR.Core.Extensions;
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LORVINOR.APIProxy.Mock;
using LORVINOR.Utilities;
using Xamarin.Forms.Internals;

namespace LORVINOR.Core
{
    public class AppStateMachine : IStateMachine
    {
        private readonly IFlowController flowController;

        public AppStateMachine(IFlowController flowController)
        {
            this.flowController = flowController;
            // PreviousState stays null until the first step of Run, which lets that first step
            // skip the CanDoState check.
            CurrentState = new InitialState();
            PreviousState = null;
        }

        public event EventHandler<EventArg<StateChangeEventArgument>> StateChangeEvent;

        #region Link Handling

        /// <summary>
        /// Guards PendingLink; ValidateLink expects its caller to already hold it.
        /// </summary>
        private readonly object linkLock = new object();

        public LinkIntent PendingLink { get; private set; }

        /// <summary>
        /// Stores the link, and if it survives validation, the current state can handle it and the
        /// flow controller does not block it, passes it on and clears it. Otherwise the link stays
        /// pending and is offered again on later state changes. The flow controller's task is not
        /// awaited, and a new call replaces any link still pending.
        /// </summary>
        public void SetLink(LinkIntent linkIntent)
        {
            lock (linkLock)
            {
                PendingLink = linkIntent;
                ValidateLink();

                if (PendingLink != null && CurrentState.CanHandleIntent(PendingLink) && flowController != null && !flowController.BlockLink())
                {
                    flowController.HandleLink(PendingLink).ConfigureAwait(false);
                    Analytics.Current.TrackLinkIntent(PendingLink, Analytics.LinkAction.Handled);
                    PendingLink = null;
                }
            }
        }

        /// <summary>
        /// Clears the pending link only when it is this same instance, compared by reference, so a
        /// late report for an older link does not wipe a newer one.
        /// </summary>
        public void SetLinkHandled(LinkIntent linkIntent)
        {
            lock (linkLock)
            {
                if (PendingLink == linkIntent)
                {
                    Analytics.Current.TrackLinkIntent(linkIntent, Analytics.LinkAction.Handled);
                    PendingLink = null;
                }
            }
        }

        /// <summary>
        /// Drops the pending link when IsLinkValid rejects it for the current state.
        /// </summary>
        private void ValidateLink()
        {
            var validatedLink = PendingLink;
            var state = CurrentState;
            if (validatedLink != null && !IsLinkValid(validatedLink, state))
            {
                if (PendingLink == validatedLink)
                {
                    PendingLink = null;
                }
            }
        }

        /// <summary>
        /// Checks in this order: the type is not Unknown, it is in the accepted list, a LinkMember
        /// link is rejected once a membership exists, while in JoinState only links it accepts
        /// pass, and the link is not older than the configured lifespan. Types missing from the
        /// list, such as Auth0Login, EmailVerification, FitbitAuth and the page-built intents, are
        /// always rejected; aliases share their target's value and pass with it.
        /// </summary>
        private bool IsLinkValid(LinkIntent linkIntent, AppState state)
        {
            if (linkIntent.IntentType == LinkIntent.IntentTypes.Unknown)
            {
                return false;
            }

            var handledIntents = new System.Collections.Generic.List<LinkIntent.IntentTypes>
            {
                LinkIntent.IntentTypes.Sessions,
                LinkIntent.IntentTypes.Exercises,
                LinkIntent.IntentTypes.TrackActivity,
                LinkIntent.IntentTypes.Workouts,
                LinkIntent.IntentTypes.FindAClub,
                LinkIntent.IntentTypes.LinkMember,
                LinkIntent.IntentTypes.CreateProfile,
                LinkIntent.IntentTypes.WeeklyView,
                LinkIntent.IntentTypes.KeyTag,
                LinkIntent.IntentTypes.Support,
                LinkIntent.IntentTypes.ReferAFriend,
                LinkIntent.IntentTypes.UpgradeMembership,
                LinkIntent.IntentTypes.InboxMessages,
                LinkIntent.IntentTypes.UrlLink,
                LinkIntent.IntentTypes.BlackcardGuest,
                LinkIntent.IntentTypes.FullScreenVideo,
                LinkIntent.IntentTypes.CrowdMeter,
                LinkIntent.IntentTypes.PaymentInformation,
                LinkIntent.IntentTypes.DigitalMembership,
                LinkIntent.IntentTypes.HomePerks,
                LinkIntent.IntentTypes.LiveWorkouts,
                LinkIntent.IntentTypes.PremiumContent,
                LinkIntent.IntentTypes.OnDemand,
                LinkIntent.IntentTypes.Join,
                LinkIntent.IntentTypes.QuickWorkouts,
                LinkIntent.IntentTypes.YouTubeVideo,
                LinkIntent.IntentTypes.ChooseClub,
                LinkIntent.IntentTypes.InClubJoin,
                LinkIntent.IntentTypes.ClubTour,
                LinkIntent.IntentTypes.PFClasses,
                LinkIntent.IntentTypes.GetToKnowLibrary,
                LinkIntent.IntentTypes.UpgradeBundlesMembership
            };

            if (!handledIntents.Contains(linkIntent.IntentType))
            {
                Logger.Current.Trace("Link is not accepted: ({0})", linkIntent.Link);
                return false;
            }

            if (linkIntent.IntentType == LinkIntent.IntentTypes.LinkMember)
            {
                if (Dependencies.UserManager?.Membership != null)
                {
                    Logger.Current.Trace("Cannot Link membership if user has a membership: ({0})", linkIntent.Link);
                    return false;
                }
            }

            if (state is JoinState && !state.CanHandleIntent(linkIntent))
            {
                Logger.Current.Trace("Links cleared when Join State entered: ({0})", linkIntent.Link);
                return false;
            }

            // A lifespan of zero or less turns expiry off. Example: with 300 seconds, a link
            // stamped 360 seconds ago is rejected, while one stamped 200 seconds ago passes.
            var lifespan = AppConfiguration.Current.Get(x => x.Settings.StateMachineLinkLifespanInSeconds);
            if (lifespan > 0 && (DateTime.Now - linkIntent.TimeStamp) > TimeSpan.FromSeconds(lifespan))
            {
                Logger.Current.Trace("Link expired: ({0})", linkIntent.Link);
                return false;
            }
            
            return true;
        }
        #endregion

        #region Client Deprecation

        public DeprecatedState Deprecation { get; private set; }

        public event EventHandler<EventArg<ClientDeprecation>> DeprecationEvent;

        /// <summary>
        /// Requests the latest remote configuration and reacts to it in the callback. The value
        /// returned is whatever ClientDeprecation the current configuration holds when GetLatest
        /// returns, and InitialState uses it to pick its next state.
        /// </summary>
        public ClientDeprecation CheckDeprecation()
        {
            AppConfiguration.GetLatest((newConfig, exception) =>
            {
                if (exception != null)
                {
                    // With no recorded successful fetch, the time falls back to now, so a failed
                    // fetch by itself never deprecates the client. Example: the last success was
                    // 121 days ago and this fetch fails, so the client is marked deprecated with
                    // no title, message or redirect.
                    var lastFetchTime =
                        AppConfiguration.GetLastSuccessfulRemoteFetchUtcTimestamp() ?? DateTime.UtcNow;
                    var maxAllowableRemoteFetchTime = TimeSpan.FromDays(120);

                    if (DateTime.UtcNow.Subtract(lastFetchTime) > maxAllowableRemoteFetchTime)
                    {
                        var deprecation = new ClientDeprecation
                        {
                            State = ClientDeprecationState.Deprecated,
                            DeprecationTitle = null,
                            DeprecationMessage = null,
                            DeprecationRedirectUrl = null
                        };
                        AppConfiguration.Current.ClientDeprecation = deprecation;
                        SetDeprecated(deprecation);
                    }
                }
                else
                {
                    // A successful fetch restarts the 120-day window before the fetched
                    // deprecation is applied.
                    AppConfiguration.TrackRemoteFetchSuccess().DoNotAwait();
                    SetDeprecated(newConfig.ClientDeprecation);
                }
            });

            return AppConfiguration.Current.ClientDeprecation;
        }

        /// <summary>
        /// Supported or Verify clears the stored deprecation, and starts a logout if the machine is
        /// in DeprecatedState. Deprecated creates and runs a DeprecatedState unless one is already
        /// current, and RunState also redirects any other state to it. Listeners are told of every
        /// non-null deprecation, including ones that change nothing.
        /// </summary>
        private void SetDeprecated(ClientDeprecation deprecation)
        {
            if (deprecation == null)
            {
                Logger.Current.Warn("Null Deprecation");
                return;
            }

            Logger.Current.Debug("Deprecation:" + deprecation.State);

            switch (deprecation.State)
            {
                case ClientDeprecationState.Supported:
                case ClientDeprecationState.Verify:
                    Deprecation = null;
                    if (CurrentState is DeprecatedState)
                    {
                        SetLogout();
                    }

                    break;

                case ClientDeprecationState.Deprecated:
                    if (!(CurrentState is DeprecatedState))
                    {
                        Deprecation = new DeprecatedState(deprecation);
                        Dependencies.StateMachine.Run(Deprecation);
                    }

                    break;
            }

            DeprecationEvent?.Invoke(this, new EventArg<ClientDeprecation>(deprecation));
        }

        #endregion

        #region State Management

        /// <summary>
        /// Marks the current state so that its next RunState leads to LoggedOutState carrying the
        /// error, then asks the machine to run LoggingOutState. The flag is set even if the current
        /// state's CanDoState refuses that transition.
        /// </summary>
        public void SetLogout(AlertConfig error = null)
        {
            CurrentState.LogoutError = error;
            CurrentState.LogoutFlag = true;
            Dependencies.StateMachine.Run(new LoggingOutState(error));
        }

        public AppState CurrentState { get; private set; }

        public AppState PreviousState { get; private set; }

        public async Task<AppState> Start()
        {
            if (CurrentState is InitialState)
            {
                return await Run(CurrentState);
            }

            return null;
        }

        /// <summary>
        /// A refused transition returns null and leaves the current state unchanged. A normal end,
        /// or a caught exception, returns the state entered last.
        /// </summary>
        public async Task<AppState> Run(AppState nextState)
        {
            try
            {
                // Example: Start with InitialState. The first step re-enters InitialState without
                // a check, and its DoState returns LoggedOutState. InitialState.CanDoState accepts
                // it, and LoggedOutState returns null, so the loop ends with LoggedOutState
                // current.
                do
                {
                    if (PreviousState != null && !CurrentState.CanDoState(nextState))
                    {
                        Logger.Current.Trace(CurrentState + " cannot run " + nextState);
                        return null;
                    }

                    Logger.Current.Trace(CurrentState + " can run " + nextState);

                    PreviousState = CurrentState;
                    CurrentState = nextState;
                    Logger.Current.Trace("\tAppState Change:  {0}  ->  {1}\n", PreviousState.ToString(), CurrentState.ToString());
                    if (PendingLink != null)
                    {
                        Logger.Current.Trace("\tAppState Link:  {0}\n", PendingLink.ToString());
                    }

                    if (CurrentState != null)
                    {
                        lock (linkLock)
                        {
                            ValidateLink();
                            // The link is announced only when the new state can handle it. It is
                            // not cleared here; it stays pending until SetLink or SetLinkHandled
                            // clears it or a later validation drops it.
                            StateChangeEvent?.Invoke(this, new EventArg<StateChangeEventArgument>(new StateChangeEventArgument { State = CurrentState, Link = (PendingLink != null && CurrentState.CanHandleIntent(PendingLink) ? PendingLink : null) }));
                        }
                    }

                    // RunState runs as a task from Task.Factory.StartNew, and the loop waits for
                    // its result before choosing the next state.
                    var result = await Task.Factory.StartNew(new Func<AppStateResult>(CurrentState.RunState)).ContinueWith(t =>
                    {
                        if (t.Exception != null)
                        {
                            t.Result.NextState = null;
                        }

                        return t.Result;
                    });

                    nextState = result.NextState;
                }
                while (nextState != null);
            }
            catch (Exception ex)
            {
                Logger.Current.Debug("State Machine Error: {0}", ex.Message);
                Analytics.Current.TrackException(ex);

                HandleException(ex);
            }

            return CurrentState;
        }

#pragma warning disable S4144
        /// <summary>
        /// Acts only on an AggregateException wrapping DatabaseNotInitializedException, by logging
        /// out with a generic alert; Run has already logged and tracked every other exception.
        /// </summary>
        private static void HandleException(Exception exception)
        {
            if (exception is AggregateException e && e.InnerException is DatabaseNotInitializedException)
            {
                Dependencies.StateMachine.SetLogout(new AlertConfig
                    {
                        Message = "Oops! Something went wrong."
                    });
            }
        }
#pragma warning restore S4144
        #endregion
    }
}
