/*
 * Declares the contract callers use to drive the app state machine: starting it and running it
 * into a next AppState, holding a pending deep link until it is marked handled, checking client
 * deprecation and logging out with an optional alert, with events for state and deprecation
 * changes.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;

namespace LORVINOR.Core
{
    /// <summary>
    /// The app state machine as callers reach it through Dependencies.StateMachine; AppStateMachine
    /// implements it.
    /// </summary>
    public interface IStateMachine
    {
        event EventHandler<EventArg<StateChangeEventArgument>> StateChangeEvent;
        LinkIntent PendingLink { get; }
        void SetLink(LinkIntent linkIntent);
        void SetLinkHandled(LinkIntent linkIntent);
        DeprecatedState Deprecation { get; }
        event EventHandler<EventArg<ClientDeprecation>> DeprecationEvent;
        ClientDeprecation CheckDeprecation();
        void SetLogout(AlertConfig error = null);
        AppState CurrentState { get; }
        AppState PreviousState { get; }
        Task<AppState> Start();
        Task<AppState> Run(AppState nextState);
    }
}
