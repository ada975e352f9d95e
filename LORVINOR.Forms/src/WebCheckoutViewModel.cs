/*
 * Builds the HTML for an in-app web checkout. The constructor takes the signed-in user's details
 * from Dependencies.UserManager and the current access token. It fills placeholders in an HTML
 * template read from an embedded resource and stores the finished markup in WebViewSource. If no
 * user is available, it logs an error and shows a fixed error page instead.
 */
using System;
using LORVINOR.Core;
using LORVINOR.Utilities;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class WebCheckoutParams
	{
		public string JoinURL;
		public bool JoinToDigitalMember;
	}

	public class WebCheckoutViewModel : ViewModelBase
	{
		private readonly string webCheckoutHtmlResourceId = "LORVINOR.Forms.WebCheckout.WebCheckout.html";

		public WebCheckoutViewModel(ContentPageBase page) : base(page) { }
		/// <summary>
		/// Only this overload fills the properties and WebViewSource. The single-argument
		/// constructor leaves WebViewSource null.
		/// </summary>
		public WebCheckoutViewModel(ContentPageBase page, string joinURL, bool isInClubAssistanceJoin) : base(page)
		{
			webCheckoutHtmlResourceId = "LORVINOR.Forms.WebCheckout.WebCheckout.html";

			// The null-conditional chain yields null when UserManager, UserDetails or User is
			// missing, and that sends control to the error branch.
			BffUser user = Dependencies.UserManager?.UserDetails?.User;

			if (user != null)
			{
				this.JoinURL = joinURL;
				this.FirstName = user.GivenName;
				this.LastName = user.FamilyName;
				this.Email = user.Email;
				this.ReturnURL = "com.example.memberapp://join";
				this.ReturnURLFailure = "com.example.memberapp://back";
				this.GaldalinUserId = user.GaldalinUserId;
				// The token is read once, when the view model is built, and written into the page
				// text. A token refreshed later is not reflected in WebViewSource.
				this.AccessToken = AuthenticationManager.RefreshTokenDelegatingHandler.AccessToken;

				string resourceText = LORVINOR.Utilities.FileUtility.ReadFile(typeof(WebCheckoutViewModel), webCheckoutHtmlResourceId);
				Color purpleColor = (Color)ResourceHelper.Get(ResourceKeys.Global_Colors_PFPurple);
				// Xamarin.Forms colour channels are doubles from 0 to 1. R, G and B are scaled to
				// 0 to 255 and truncated, so 0.5 becomes (int)127.5 = 127. Alpha stays in the 0 to
				// 1 range, which is what CSS rgba expects.
				string rgbaColor = $"style='background-color:rgba({(int)(purpleColor.R * 255)}, {(int)(purpleColor.G * 255)}, {(int)(purpleColor.B * 255)}, {purpleColor.A});'";
				resourceText = resourceText.Replace("%%BodyStyle%%", rgbaColor);
				resourceText = resourceText.Replace("%%JoinURL%%", this.JoinURL);
				// The first name, last name and email are HTML-encoded before substitution, so
				// characters such as < or & in a user's name do not change the template's markup.
				resourceText = resourceText.Replace("%%FirstName%%", System.Net.WebUtility.HtmlEncode(this.FirstName));
				resourceText = resourceText.Replace("%%LastName%%", System.Net.WebUtility.HtmlEncode(this.LastName));
				resourceText = resourceText.Replace("%%Email%%", System.Net.WebUtility.HtmlEncode(this.Email));
				resourceText = resourceText.Replace("%%ReturnURL%%", this.ReturnURL);
				resourceText = resourceText.Replace("%%ReturnURLFailure%%", this.ReturnURLFailure);
				resourceText = resourceText.Replace("%%GaldalinUserId%%", this.GaldalinUserId);
				resourceText = resourceText.Replace("%%AccessToken%%", this.AccessToken);
				// bool.ToString gives "True" or "False". Lowercasing inserts true or false in the
				// template.
				resourceText = resourceText.Replace("%%inClubAssistanceJoin%%", isInClubAssistanceJoin.ToString().ToLower());

				this.WebViewSource = resourceText;
			}
			else
			{
				// A null second argument is passed alongside the exception.
				Logger.Current.Error(new Exception("Error while trying to initialize the web checkout page."), null);
				
				this.WebViewSource = "<html><h1>An error occurred.</h1></html>";
			}
		}

		public string JoinURL { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Email { get; set; }
		public string ReturnURL { get; set; }
		public string ReturnURLFailure { get; set; }
		public string GaldalinUserId { get; set; }
		public string AccessToken { get; set; }
		public string WebViewSource { get; set; }

		public override bool BlockLink()
		{
			return true;
		}
	}
}
