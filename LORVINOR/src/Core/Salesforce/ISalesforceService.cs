/*
 * Declares the contract for the marketing SDK wrapper. It covers registering a contact with
 * attribute and tag collections, passing a push token, and reading the SDK state, contact key and
 * device id. It also manages inbox messages and unread counts, and logs out, shuts down or
 * restarts the SDK. Changes to inbox state are additionally raised through the
 * AppInboxStateChanged event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using LORVINOR.Core.Salesforce;
using LORVINOR.OSDepend.Salesforce;
using System.Diagnostics.CodeAnalysis;

namespace LORVINOR.Core.Salesforce
{
    /// <summary>
    /// Provides an interface for connecting to and initializing the Salesforce Marketing Cloud SDK
    /// </summary>

    public interface ISalesforceService
    {
        /// <summary>
        /// Reports its outcome as a bool; attributes maps names to string values, and tags is a
        /// plain list of strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool RegisterClient(string contactKey, Dictionary<string, string> attributes, List<string> tags);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool UpdateClientAttributes(Dictionary<string, string> attributes, List<string> tags);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClientInitialised();

        /// <summary>
        /// Takes the token as object, so a platform-specific token type can be passed as it is; the
        /// method returns void, so callers have nothing to await.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RegisterPushTokenAsync(object token);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetSdkState();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetInitStatus();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetContactKey();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetDeviceId();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<List<InboxMessage>> FetchInboxMessagesAsync();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<RefreshInboxResult> RefreshInboxMessagesAsync();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task DeleteInboxMessageAsync(string messageId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task MarkInboxMessageReadAsync(InboxMessage message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<int> GetUnreadMessagesCountAsync();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Logout();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Shutdown();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Restart();

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool RegisterInAppMessage(string messageId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowInAppMessage();

        /// <summary>
        /// Returns a Task that callers can await, with the wait bounded by the given TimeSpan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task WaitRefreshInboxMessagesComplete(TimeSpan timeout);

        event EventHandler<AppInboxStateChangedEventArgs> AppInboxStateChanged;
    }
}
