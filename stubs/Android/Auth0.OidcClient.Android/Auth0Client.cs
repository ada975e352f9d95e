// Stand-in for Auth0.OidcClient.Android (Auth0Client, Auth0ClientOptions, ActivityMediator). The sign-in (authorize
// request in the browser, code exchange, tokens) is done by the served IdentityModel.OidcClient against the
// domain's OpenID configuration; ActivityMediator carries the callback URL from the activity to the browser task.
using System;
using System.Threading.Tasks;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;

namespace Auth0.OidcClient
{
	public class Auth0ClientOptions
	{
		public string Domain { get; set; }
		public string ClientId { get; set; }
		public string RedirectUri { get; set; }
		public string PostLogoutRedirectUri { get; set; }
		public string Scope { get; set; } = "openid profile email";
		public IBrowser Browser { get; set; }
	}

	public class Auth0Client
	{
		readonly IdentityModel.OidcClient.OidcClient oidcClient;

		public Auth0Client (Auth0ClientOptions options)
		{
			var authority = options.Domain.StartsWith ("http", StringComparison.OrdinalIgnoreCase) ? options.Domain : "https://" + options.Domain;
			oidcClient = new IdentityModel.OidcClient.OidcClient (new OidcClientOptions {
				Authority = authority,
				ClientId = options.ClientId,
				RedirectUri = options.RedirectUri,
				PostLogoutRedirectUri = options.PostLogoutRedirectUri,
				Scope = options.Scope,
				Browser = options.Browser,
				LoadProfile = false,
			});
		}

		/// <summary>The extra parameters (an object's public properties, e.g. new { audience = ... }) go with the
		/// authorize request.</summary>
		public Task<LoginResult> LoginAsync (object extraParameters = null)
		{
			var parameters = new Parameters ();
			if (extraParameters != null)
				foreach (var property in extraParameters.GetType ().GetProperties ())
					parameters.Add (property.Name, property.GetValue (extraParameters)?.ToString ());
			return oidcClient.LoginAsync (new LoginRequest { FrontChannelExtraParameters = parameters });
		}
	}

	/// <summary>Hands the URL an activity received (the sign-in callback) to whoever waits for it.</summary>
	public class ActivityMediator
	{
		public delegate void MessageReceivedEventHandler (string message);

		public static ActivityMediator Instance { get; } = new ActivityMediator ();

		ActivityMediator ()
		{
		}

		public event MessageReceivedEventHandler ActivityMessageReceived;

		public void Send (string response)
		{
			ActivityMessageReceived?.Invoke (response);
		}
	}
}
