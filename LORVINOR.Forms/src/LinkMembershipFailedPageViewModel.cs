/*
 * Presents the outcome of a failed membership link: the constructor maps the
 * MembershipLinkingResult to a heading, a message and whether a support button shows, all exposed
 * through SetProperty-backed properties. Try-again just dismisses the page. Support packs the
 * entered barcode and postal code into a URL-encoded query, passes it to the deep-link handler as
 * a needs-help intent, waits briefly, then dismisses the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using LORVINOR.Models;
using LORVINOR.Core;
using LORVINOR.Core.Extensions;
using Xamarin.Forms;

using System.Threading.Tasks;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
	public class LinkMembershipFailedPageViewModel : ViewModelBase
	{
		/// <summary>
		/// Kept only so SupportHandler can forward what the user entered with the support request.
		/// </summary>
		string barcode;
		string postalCode;

		public LinkMembershipFailedPageViewModel(ContentPageBase pageBase, MembershipLinkingResult result, string barcode, string postalCode) : base(pageBase)
		{
			this.barcode = barcode;
			this.postalCode = postalCode;

			switch (result)
			{
				case MembershipLinkingResult.UnknownFailure:
				case MembershipLinkingResult.Exception:
				case MembershipLinkingResult.InvalidUserEmail:
				case MembershipLinkingResult.LinkingError:
					// Generic failures offer no support ticket; the user is told to retry or
					// contact their club.
					ShowSupportButton = false;
					LinkingErrorTypeText = "Oops! Something went wrong.";
					LinkingErrorMessageText = "Enter your barcode and postal code again. If that doesn't work, hit up your club and they'll help you out.";
					break;
				case MembershipLinkingResult.MembershipAlreadyLinked:
					ShowSupportButton = true;
					LinkingErrorTypeText = "Hmm. It looks like this barcode is already linked to an account.";
					LinkingErrorMessageText = "If you think this is a mistake, submit a support ticket by tapping the button below. We'll help.";
					break;
				case MembershipLinkingResult.MembershipInactive:
					ShowSupportButton = true;
					LinkingErrorTypeText = "Hmm. It looks like your membership is inactive.";
					LinkingErrorMessageText = "If you think this is a mistake, submit a support ticket by tapping the button below. We'll help.";
					break;
				// Reaching this page on success is a caller error; the assert flags it and the
				// texts stay empty.
				case MembershipLinkingResult.Success:
					PFAssert.Fail("Failure page presented for 'success' result?");
					break;
				// Any other result leaves both texts empty and the support button hidden.
				default:
					break;
			}
		}

		string linkingErrorTypeText = string.Empty;
		public string LinkingErrorTypeText
		{
			get
			{
				return linkingErrorTypeText;
			}

			set
			{
				SetProperty(ref linkingErrorTypeText, value);
			}
		}

		string linkingErrorMessageText = string.Empty;
		public string LinkingErrorMessageText
		{
			get
			{
				return linkingErrorMessageText;
			}

			set
			{
				SetProperty(ref linkingErrorMessageText, value);
			}
		}

		bool showSupportButton;
		public bool ShowSupportButton
		{
			get
			{
				return showSupportButton;
			}

			set
			{
				SetProperty(ref showSupportButton, value);
			}
		}

		public ICommand TryAgainCommand => LazyCommandInitializer(() => new ExtendedCommand(TryAgainHandler, this, nameof(LinkMembershipFailedPageViewModel) + ".TryAgain"));
		public ICommand SupportCommand => LazyCommandInitializer(() => new ExtendedCommand(SupportHandler, this, nameof(LinkMembershipFailedPageViewModel) + ".Support"));

		async Task TryAgainHandler()
		{
			DismissPage();
		}

		async Task SupportHandler()
		{
			UriBuilder builder = new UriBuilder();
			// Each value is cut to at most 100 characters before encoding.
			var queryValues = new Dictionary<string, string>{
							{ "barcode", barcode?.Limit(100)},
							{ "postalcode", postalCode?.Limit(100)},
						};
			// HttpUtility.UrlEncode turns a space into '+', so barcode "12 34" with postal code
			// "K1A 0B1" gives "barcode=12+34&postalcode=K1A+0B1".
			builder.Query = string.Join("&", queryValues.Select(kvp => string.Format("{0}={1}", System.Web.HttpUtility.UrlEncode(kvp.Key), System.Web.HttpUtility.UrlEncode(kvp.Value))));
			DeepLinkUtilities.HandleDeepLink(new LinkIntent(LinkIntent.IntentTypes.SettingsNeedHelp, builder.ToString()));

			//give the browser a chance to launch before closing
			await Task.Delay(700);

			DismissPage();
		}
	}
}
