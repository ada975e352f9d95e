// Stand-in for the Salesforce Marketing Cloud MobilePush SDK on Android (Com.Salesforce.Marketingcloud). No Marketing
// Cloud server here: Init completes at once, RequestSdk hands over the one SDK instance once Init has run, the
// registration (contact key, attributes, tags) is kept in memory, and the inbox holds no messages from a server.
using System;
using System.Collections.Generic;
using Android.Content;
using Com.Salesforce.Marketingcloud.Analytics;
using Com.Salesforce.Marketingcloud.Messages.Iam;
using Com.Salesforce.Marketingcloud.Messages.Inbox;
using Com.Salesforce.Marketingcloud.Messages.Push;
using Com.Salesforce.Marketingcloud.Notifications;
using Com.Salesforce.Marketingcloud.Registration;
using Org.Json;

namespace Com.Salesforce.Marketingcloud
{
	public interface IUrlHandler
	{
		global::Android.App.PendingIntent HandleUrl (Context context, string url, string urlSource);
	}

	public sealed class InitializationStatus : Java.Lang.Object
	{
		readonly Status status;

		internal InitializationStatus (Status status)
		{
			this.status = status;
		}

		public Status InvokeStatus ()
		{
			return status;
		}

		/// <summary>
		/// Only Success exists in this stub. The SDK also reports completed with degraded
		/// functionality and failed, so code for those states never runs against this stub.
		/// </summary>
		public enum Status
		{
			Success		}
	}

	public sealed class MarketingCloudConfig : Java.Lang.Object
	{
		MarketingCloudConfig ()
		{
		}

		public string ApplicationId { get; private set; }
		public string AccessToken { get; private set; }
		public string SenderId { get; private set; }
		public string Mid { get; private set; }
		public string MarketingCloudServerUrl { get; private set; }
		public NotificationCustomizationOptions NotificationCustomizationOptions { get; private set; }
		public bool DelayRegistrationUntilContactKeyIsSet { get; private set; }
		public bool InboxEnabled { get; private set; }
		public bool AnalyticsEnabled { get; private set; }
		public bool PiAnalyticsEnabled { get; private set; }
		public bool GeofencingEnabled { get; private set; }
		public bool ProximityEnabled { get; private set; }
		public IUrlHandler UrlHandler { get; private set; }

		public static Builder InvokeBuilder ()
		{
			return new Builder ();
		}

		public sealed class Builder : Java.Lang.Object
		{
			readonly MarketingCloudConfig config = new MarketingCloudConfig ();

			public Builder SetApplicationId (string value) { config.ApplicationId = value; return this; }
			public Builder SetAccessToken (string value) { config.AccessToken = value; return this; }
			public Builder SetSenderId (string value) { config.SenderId = value; return this; }
			public Builder SetMid (string value) { config.Mid = value; return this; }
			public Builder SetMarketingCloudServerUrl (string value) { config.MarketingCloudServerUrl = value; return this; }
			public Builder SetNotificationCustomizationOptions (NotificationCustomizationOptions value) { config.NotificationCustomizationOptions = value; return this; }
			public Builder SetDelayRegistrationUntilContactKeyIsSet (bool value) { config.DelayRegistrationUntilContactKeyIsSet = value; return this; }
			public Builder SetInboxEnabled (bool value) { config.InboxEnabled = value; return this; }
			public Builder SetAnalyticsEnabled (bool value) { config.AnalyticsEnabled = value; return this; }
			public Builder SetPiAnalyticsEnabled (bool value) { config.PiAnalyticsEnabled = value; return this; }
			public Builder SetGeofencingEnabled (bool value) { config.GeofencingEnabled = value; return this; }
			public Builder SetProximityEnabled (bool value) { config.ProximityEnabled = value; return this; }
			public Builder SetUrlHandler (IUrlHandler value) { config.UrlHandler = value; return this; }

			/// <summary>
			/// No field is checked and the context is not used, whereas the SDK's Build throws for
			/// a missing application id or access token. Each call returns the same config, so a
			/// setter used after Build also changes a config that was already built.
			/// </summary>
			public MarketingCloudConfig Build (Context context)
			{
				return config;
			}
		}
	}

	public sealed class MarketingCloudSdk : Java.Lang.Object
	{
		static readonly object syncRoot = new object ();
		static readonly List<IWhenReadyListener> waiting = new List<IWhenReadyListener> ();
		static MarketingCloudSdk instance;

		MarketingCloudSdk (MarketingCloudConfig config)
		{
			Config = config;
			InboxMessageManager = new InboxMessageManager ();
			PushMessageManager = new PushMessageManager (InboxMessageManager);
		}

		public MarketingCloudConfig Config { get; }
		public NotificationManager NotificationManager { get; } = new NotificationManager ();
		public RegistrationManager RegistrationManager { get; } = new RegistrationManager ();
		public PushMessageManager PushMessageManager { get; }
		public InboxMessageManager InboxMessageManager { get; }
		public AnalyticsManager AnalyticsManager { get; } = new AnalyticsManager ();
		public InAppMessageManager InAppMessageManager { get; } = new InAppMessageManager ();
		public InitializationStatus InitializationStatus { get; } = new InitializationStatus (InitializationStatus.Status.Success);

		/// <summary>Null until Init has run.</summary>
		public static MarketingCloudSdk Instance {
			get { lock (syncRoot) return instance; }
		}

		/// <summary>The registration as the SDK reports it (RegistrationManager.current_registration).</summary>
		public JSONObject SdkState {
			get {
				var registration = new JSONObject ()
					.Put ("subscriberKey", RegistrationManager.ContactKey ?? string.Empty)
					.Put ("deviceID", RegistrationManager.DeviceId);
				return new JSONObject ().Put ("RegistrationManager", new JSONObject ().Put ("current_registration", registration));
			}
		}

		public static void Init (Context context, MarketingCloudConfig config, IInitializationListener listener)
		{
			MarketingCloudSdk sdk;
			IWhenReadyListener [] ready;
			lock (syncRoot) {
				if (instance == null)
					instance = new MarketingCloudSdk (config);
				sdk = instance;
				ready = waiting.ToArray ();
				waiting.Clear ();
			}
			listener?.Complete (sdk.InitializationStatus);
			foreach (var r in ready)
				r.Ready (sdk);
		}

		/// <summary>Calls the listener with the SDK at once when Init has run, otherwise when it runs.</summary>
		public static void RequestSdk (IWhenReadyListener listener)
		{
			MarketingCloudSdk sdk;
			lock (syncRoot) {
				sdk = instance;
				if (sdk == null) {
					waiting.Add (listener);
					return;
				}
			}
			listener.Ready (sdk);
		}

		public interface IInitializationListener
		{
			void Complete (InitializationStatus status);
		}

		public interface IWhenReadyListener
		{
			void Ready (MarketingCloudSdk sdk);
		}
	}
}

namespace Com.Salesforce.Marketingcloud.Notifications
{
	public sealed class NotificationCustomizationOptions : Java.Lang.Object
	{
		NotificationCustomizationOptions (int smallIconResId)
		{
			SmallIconResId = smallIconResId;
		}

		public int SmallIconResId { get; }

		public static NotificationCustomizationOptions Create (int smallIconResId)
		{
			return new NotificationCustomizationOptions (smallIconResId);
		}
	}

	public sealed class NotificationMessage : Java.Lang.Object
	{
	}

	public sealed class NotificationManager : Java.Lang.Object
	{
		public IShouldShowNotificationListener ShouldShowNotificationListener { get; private set; }

		/// <summary>
		/// The listener is only kept. No notification ever arrives in this stub, so it is never
		/// asked.
		/// </summary>
		public void SetShouldShowNotificationListener (IShouldShowNotificationListener listener)
		{
			ShouldShowNotificationListener = listener;
		}

		public interface IShouldShowNotificationListener
		{
			bool ShouldShowNotification (NotificationMessage message);
		}
	}
}

namespace Com.Salesforce.Marketingcloud.Registration
{
	public interface IRegistrationManagerEditor
	{
		IRegistrationManagerEditor SetContactKey (string contactKey);
		IRegistrationManagerEditor SetAttribute (string key, string value);
		IRegistrationManagerEditor AddTag (string tag);
		bool Commit ();
	}

	/// <summary>Keeps the device's registration; an edit takes effect when committed.</summary>
	public sealed class RegistrationManager : Java.Lang.Object
	{
		readonly object syncRoot = new object ();
		readonly Dictionary<string, string> attributes = new Dictionary<string, string> ();
		readonly HashSet<string> tags = new HashSet<string> ();

		/// <summary>
		/// A new id is made each time the process starts, because nothing is saved. The SDK keeps
		/// its device id across launches.
		/// </summary>
		public string DeviceId { get; } = Guid.NewGuid ().ToString ();
		public string ContactKey { get; private set; }

		public IRegistrationManagerEditor Edit ()
		{
			return new Editor (this);
		}

		sealed class Editor : IRegistrationManagerEditor
		{
			readonly RegistrationManager manager;
			readonly Dictionary<string, string> attributes = new Dictionary<string, string> ();
			readonly List<string> tags = new List<string> ();
			string contactKey;

			public Editor (RegistrationManager manager)
			{
				this.manager = manager;
			}

			public IRegistrationManagerEditor SetContactKey (string value) { contactKey = value; return this; }
			public IRegistrationManagerEditor SetAttribute (string key, string value) { attributes [key] = value; return this; }
			public IRegistrationManagerEditor AddTag (string tag) { tags.Add (tag); return this; }

			/// <summary>False for an empty contact key, as the SDK rejects it.</summary>
			public bool Commit ()
			{
				if (contactKey != null && contactKey.Trim ().Length == 0)
					return false;
				lock (manager.syncRoot) {
					if (contactKey != null)
						manager.ContactKey = contactKey;
					foreach (var pair in attributes)
						manager.attributes [pair.Key] = pair.Value;
					foreach (var tag in tags)
						manager.tags.Add (tag);
				}
				return true;
			}
		}
	}
}

namespace Com.Salesforce.Marketingcloud.Messages.Push
{
	public sealed class PushMessageManager : Java.Lang.Object
	{
		readonly InboxMessageManager inbox;

		internal PushMessageManager (InboxMessageManager inbox)
		{
			this.inbox = inbox;
		}

		public bool IsPushEnabled { get; private set; }
		public string PushToken { get; set; }

		/// <summary>
		/// This only flips the flag. Nothing is saved or sent to a server, as the SDK would do.
		/// </summary>
		public void EnablePush () { IsPushEnabled = true; }
		public void DisablePush () { IsPushEnabled = false; }

		/// <summary>Takes a Marketing Cloud payload ("_sid" = "SFMC"); an inbox push ("_mt" = "8") makes the
		/// inbox report its messages to its response listeners. False for any other payload.</summary>
		public bool HandleMessage (IDictionary<string, string> message)
		{
			if (message == null || !message.TryGetValue ("_sid", out var sid) || sid != "SFMC")
				return false;
			if (message.TryGetValue ("_mt", out var type) && type == "8")
				inbox.NotifyResponseListeners ();
			return true;
		}
	}
}

namespace Com.Salesforce.Marketingcloud.Messages.Inbox
{
	public sealed class InboxMessage : Java.Lang.Object
	{
		readonly string id, subject, url, requestId;
		readonly Java.Util.Date startDateUtc;

		internal bool IsRead { get; set; }
		internal bool IsDeleted { get; set; }

		public string Id () => id;
		public string Subject () => subject;
		public string Url () => url;
		public string RequestId () => requestId;
		public Java.Util.Date StartDateUtc () => startDateUtc;
		public bool Read () => IsRead;
		public bool Deleted () => IsDeleted;
	}

	/// <summary>The inbox: the messages the server sent (none here), read and deleted state kept locally.</summary>
	public sealed class InboxMessageManager : Java.Lang.Object
	{
		readonly List<InboxMessage> messages = new List<InboxMessage> ();
		readonly List<IInboxResponseListener> responseListeners = new List<IInboxResponseListener> ();

		public IList<InboxMessage> Messages {
			get { lock (messages) return messages.FindAll (m => !m.IsDeleted); }
		}

		public int MessageCount => Messages.Count;

		public int UnreadMessageCount {
			get { lock (messages) return messages.FindAll (m => !m.IsDeleted && !m.IsRead).Count; }
		}

		/// <summary>No server to ask: the listener hears that the refresh did not reach one.</summary>
		public void RefreshInbox (IInboxRefreshListener listener)
		{
			listener?.OnRefreshComplete (false);
		}

		public void SetMessageRead (string messageId)
		{
			lock (messages)
				foreach (var m in messages)
					if (m.Id () == messageId)
						m.IsRead = true;
		}

		public void DeleteMessage (string messageId)
		{
			lock (messages)
				foreach (var m in messages)
					if (m.Id () == messageId)
						m.IsDeleted = true;
		}

		public void RegisterInboxResponseListener (IInboxResponseListener listener)
		{
			lock (responseListeners)
				responseListeners.Add (listener);
		}

		public void UnregisterInboxResponseListener (IInboxResponseListener listener)
		{
			lock (responseListeners)
				responseListeners.Remove (listener);
		}

		internal void NotifyResponseListeners ()
		{
			IInboxResponseListener [] listeners;
			lock (responseListeners)
				listeners = responseListeners.ToArray ();
			List<InboxMessage> all;
			lock (messages)
				all = new List<InboxMessage> (messages);
			foreach (var l in listeners)
				l.OnInboxMessagesChanged (all);
		}

		public interface IInboxRefreshListener
		{
			void OnRefreshComplete (bool successful);
		}

		public interface IInboxResponseListener
		{
			void OnInboxMessagesChanged (IList<InboxMessage> messages);
		}
	}
}

namespace Com.Salesforce.Marketingcloud.Analytics
{
	public sealed class AnalyticsManager : Java.Lang.Object
	{
		/// <summary>
		/// Nothing is recorded here, whereas the SDK sends the open event to Marketing Cloud
		/// analytics.
		/// </summary>
		public void TrackInboxOpenEvent (InboxMessage message)
		{
		}
	}
}

namespace Com.Salesforce.Marketingcloud.Messages.Iam
{
	public sealed class InAppMessageManager : Java.Lang.Object
	{
		/// <summary>In-app messages come from the server; none is held here, so nothing is shown.</summary>
		public void ShowMessage (string messageId)
		{
		}
	}
}
