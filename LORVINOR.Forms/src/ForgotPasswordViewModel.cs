/*
 * View model for a forgot-password screen that holds the entered email and runs one submit flow,
 * used by both the submit and return commands. Submitting checks internet access first, then asks
 * GALDALINServices.MigrateUser about the email. An Exists status leads straight to the check-email
 * page; otherwise ResetPasswordNative is called and either that page or an error alert follows.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ForgotPasswordViewModel : ViewModelBase
    {
	#region Private Members

	private string email = string.Empty;

	#endregion

	#region Constructor

	public ForgotPasswordViewModel(ContentPageBase page, string email) : base(page)
	{
	    Email = email;
	}

	#endregion

	#region Public Properties

	public string Email
	{
	    get => email;
	    set
	    {
		// Ordinal equality skips the PropertyChanged notification when the value is unchanged.
		if (string.Equals(email, value, StringComparison.Ordinal))
		    return;

		this.email = value;
		OnPropertyChanged("Email");
	    }
	}

	public ICommand SubmitCommand => LazyCommandInitializer(() =>
	    new ExtendedCommand(SubmitHandler, this, "ForgotPasswordViewModel.Submit"), "SubmitCommand");

	public ICommand ReturnCommand => new Command(ReturnCommandHandler);
	
	public bool CheckInternetConnection => Connectivity.NetworkAccess == NetworkAccess.Internet;

	#endregion

	#region Private Methods

	private async System.Threading.Tasks.Task SubmitHandler()
	{
	    // A blank or whitespace email returns silently, with no dialog.
	    if (string.IsNullOrWhiteSpace(Email))
		return;

	    if (CheckInternetConnection)
	    {
		// With status Exists, ResetPasswordNative is never called.
		if (await GALDALINServices.MigrateUser(Email, false) == MobileServiceDTOExtensions.UserMigrationStatus.Exists)
		{
		    await PushPageAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.ResetPasswordNative), true);
		    return;
		}

		bool resetPass = await AuthenticationManager.ResetPasswordNative(Email);
		if (resetPass)
		{
		    await PushPageAsync(new CheckEmailPage(CheckEmailPage.EmailCheckReason.ResetPasswordNative), true);
		}
		else
		{
		    // On failure the assertion and the alert both run.
		    PFAssert.Fail("Failed to reset user password.");
		    UserDialogs.Instance.Alert(Strings.ResetPasswordErrorText, Strings.ResetPasswordErrorTitle);
		}
	    }
	    else
		await UserDialogs.Instance.AlertAsync(Strings.General_Error_NoInternet,
		    okText: Strings.General_OkText);
	}

	/// <summary>
	/// async void lets Command take this handler; it runs the same submit flow.
	/// </summary>
	private async void ReturnCommandHandler()
	{
	    await SubmitHandler();
	}
	
	#endregion
    }
}
