/*
 * Shows a "check your email" page whose title, message, button labels and help text depend on the
 * reason passed to the constructor. The chosen view model becomes the binding context. Property
 * changes cross-fade between help and explanation text, and each appearance fades the buttons in.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using LORVINOR.Forms.Resources;
using System;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CheckEmailPage : ContentPageBase
	{
		protected CheckEmailViewModel viewModel;

		public CheckEmailPage(EmailCheckReason reason)
		{
			switch (reason)
			{
				case EmailCheckReason.VerifyEmail:
					viewModel = new CheckEmailViewModel(this, Strings.VerifyEmailTitle, Strings.VerifyEmailMessage, Strings.GotIt, String.Empty, String.Empty);
					break;
				case EmailCheckReason.UserMigration:
					// Only this reason sets a second button label and help text, which is read
					// from app configuration.
					viewModel = new CheckEmailViewModel(this, "Check your email.", "Check your email to update your login\r\nfor improved features and functionality.", "I received my email!", "Wait, what's this?", AppConfiguration.Current.Get(x => x.Settings.NetpulseCheckEmailHelpText));
					break;
				case EmailCheckReason.ResetPasswordNative:
					viewModel = new CheckEmailViewModel(this, Strings.CheckYourEmailTitle, Strings.CheckYourEmailResetPasswordText, Strings.IReceivedMyEmail, String.Empty, String.Empty);
					break;
			}
			// Tracking names include the reason, e.g. "CheckEmailPage_UserMigration".
			ScreenNameForTrackingOverride = $"{nameof(CheckEmailPage)}_{reason.ToString()}";
			BindingContext = viewModel;
			InitializeComponent();
			On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
		}

		public void Handle_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Runs on any property change and cross-fades both texts over 750 ms.
			if (viewModel.ShowExplanation)
            {
				HelpText.FadeTo(0, 750, Easing.Linear);
				ExplanationText.FadeTo(1, 750, Easing.Linear);
            }
			else
            {
				HelpText.FadeTo(1, 750, Easing.Linear);
				ExplanationText.FadeTo(0, 750, Easing.Linear);
			}
		}

		#region Handlers

		public async void Handle_Appearing(object sender, EventArgs e)
		{
			if (viewModel.ShowHelp)
            {
				// When help is shown, the buttons wait 1.5 seconds before appearing.
				await Task.Delay(1500);
            }
			// The 250 ms lift of 20 units finishes well before the 750 ms fade.
			await Task.WhenAll(Buttons.FadeTo(1, 750, Easing.Linear), Buttons.TranslateTo(0, -20, 250));
		}

		#endregion

		public enum EmailCheckReason
		{
			VerifyEmail = 0,
			UserMigration = 1,
			ResetPasswordNative = 2
		}
	}
}
