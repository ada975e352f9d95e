// Stand-in for Firebase.RemoteConfig, Firebase.Analytics, Firebase.Messaging and Firebase.Iid (Firebase SDKs for
// Android). No Firebase here: remote config has no values (every key is undefined), fetching and activating succeed
// with nothing new, user properties are kept in memory, and there is no messaging token to delete.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;

namespace Firebase.RemoteConfig
{
	public class FirebaseRemoteConfigSettings : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			public FirebaseRemoteConfigSettings Build ()
			{
				return new FirebaseRemoteConfigSettings ();
			}
		}
	}

	public class FirebaseRemoteConfig : Java.Lang.Object
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig ();

		public Task SetConfigSettingsAsync (FirebaseRemoteConfigSettings settings)
		{
			return Task.CompletedTask;
		}

		public Task FetchAsync (long minimumFetchIntervalInSeconds)
		{
			return Task.CompletedTask;
		}

		public Task<bool> Activate ()
		{
			return Task.FromResult (false);
		}

		public ICollection<string> GetKeysByPrefix (string prefix)
		{
			// Always empty, as nothing fills values; Firebase lists the activated keys that start
			// with the prefix.
			return values.Keys.Where (k => string.IsNullOrEmpty (prefix) || k.StartsWith (prefix, StringComparison.Ordinal)).ToList ();
		}

		public string GetString (string key)
		{
			return values.TryGetValue (key, out var value) ? value : string.Empty;
		}
	}
}

namespace Firebase.Analytics
{
	public sealed class FirebaseAnalytics : Java.Lang.Object
	{
		static readonly FirebaseAnalytics instance = new FirebaseAnalytics ();
		readonly Dictionary<string, string> userProperties = new Dictionary<string, string> ();

		public static FirebaseAnalytics GetInstance (Context context)
		{
			return instance;
		}

		public string UserId { get; private set; }

		public void SetUserProperty (string name, string value)
		{
			lock (userProperties)
				userProperties [name] = value;
		}

		public void SetUserId (string id)
		{
			UserId = id;
		}

		/// <summary>
		/// Drops the event; Firebase Analytics queues it for upload.
		/// </summary>
		public void LogEvent (string name, Android.OS.Bundle parameters)
		{
		}
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessaging : Java.Lang.Object
	{
		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging ();

		public bool AutoInitEnabled { get; set; } = true;
	}
}

namespace Firebase.Iid
{
	public class FirebaseInstanceId : Java.Lang.Object
	{
		public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId ();

		public void DeleteInstanceId ()
		{
		}
	}
}
