// Stand-in for Google Play services' app indexing and API client (Android.Gms.AppIndexing, Android.Gms.Common.Apis).
// No Play services here: the client connects to nothing and indexing a view does nothing.
using System;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Gms.Common.Apis
{
	public class Api : Java.Lang.Object
	{
	}

	public class GoogleApiClient : Java.Lang.Object
	{
		public bool IsConnected { get; private set; }

		public void Connect ()
		{
			// Connected at once; Play services connects in the background, and IsConnected turns
			// true only once the connection succeeds.
			IsConnected = true;
		}

		public void Disconnect ()
		{
			IsConnected = false;
		}

		public class Builder : Java.Lang.Object
		{
			public Builder (Context context)
			{
			}

			public Builder AddApi (Api api)
			{
				return this;
			}

			public GoogleApiClient Build ()
			{
				return new GoogleApiClient ();
			}
		}
	}
}

namespace Android.Gms.AppIndexing
{
	public class Action : Java.Lang.Object
	{
		public string Type { get; private set; }
		public string Title { get; private set; }

		public static Action NewAction (string type, string title, Android.Net.Uri webUrl, Android.Net.Uri appUri)
		{
			// The web and app URLs are dropped.
			return new Action { Type = type, Title = title };
		}
	}

	public interface IAppIndexApi
	{
		Task StartAsync (Android.Gms.Common.Apis.GoogleApiClient apiClient, Action action);
		Task EndAsync (Android.Gms.Common.Apis.GoogleApiClient apiClient, Action action);
	}

	public static class AppIndex
	{
		sealed class NoIndexing : IAppIndexApi
		{
			public Task StartAsync (Android.Gms.Common.Apis.GoogleApiClient apiClient, Action action) => Task.CompletedTask;

			public Task EndAsync (Android.Gms.Common.Apis.GoogleApiClient apiClient, Action action) => Task.CompletedTask;
		}

		public static readonly Android.Gms.Common.Apis.Api API = new Android.Gms.Common.Apis.Api ();
		public static readonly IAppIndexApi AppIndexApi = new NoIndexing ();
	}
}
