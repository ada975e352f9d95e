namespace LORVINOR.Forms
{
	using System.Windows.Input;
    using LORVINOR.Core;
	using LORVINOR.Utilities;
	using Xamarin.Essentials;
	using Xamarin.Forms;

	/// <summary>
	/// Upgrade view model.
	/// </summary>
	public class UpgradeViewModel : ViewModelBase
	{
		/// <summary>
		/// The header.
		/// </summary>
		private string header;

		/// <summary>
		/// The body.
		/// </summary>
		private string body;

        /// <summary>
        /// The redirect URL.
        /// </summary>
        private string redirectURL;

		/// <summary>
		/// Gets or sets the header.
		/// </summary>
		/// <value>The header.</value>
		public string Header
		{
			get
			{
				return this.header;
			}

			set
			{
				this.SetProperty(ref this.header, value);
			}
		}

		/// <summary>
		/// Gets or sets the body.
		/// </summary>
		/// <value>The body.</value>
		public string Body
		{
			get
			{
				return this.body;
			}

			set
			{
				this.SetProperty(ref this.body, value);
			}
		}

    /// <summary>
    /// Gets the upgrade command.
    /// </summary>
    /// <value>The upgrade command.</value>
    public ICommand UpgradeCommand
    {
      get
      {
        return this.LazyCommandInitializer(() =>
        {
          return new ExtendedCommand(this.UpgradeHandler, this, nameof(UpgradeViewModel) + ".Upgrade");
        });
      }
    }

    /// <summary>
    /// Opens the redirect URL in the default browser.
    /// </summary>
    private void UpgradeHandler()
    {
      // redirectURL is assigned only in the constructor, so every tap opens the same link.
      DeviceService.OpenWithDefaultBrowser(redirectURL);
    }

		/// <summary>
		/// Initializes a new instance of the <see cref="T:LORVINOR.Forms.UpgradeViewModel"/> class.
		/// </summary>
		/// <param name="page">Page.</param>
		public UpgradeViewModel(UpgradePage page) : base(page)
		{
			// Texts and the link are filled only while the state machine is in DeprecatedState;
			// otherwise Header, Body and redirectURL stay null.
			if (StateMachine.CurrentState is DeprecatedState)
			{
        // The is check above guarantees this cast is non-null.
        DeprecatedState state = StateMachine.CurrentState as DeprecatedState;
				// The defaults replace only null values, so an empty title, message or URL from
				// the server is used as given.
				this.Header = state.ClientDeprecation.DeprecationTitle ?? "Time for an update!";
				this.Body = state.ClientDeprecation.DeprecationMessage ?? "Don't miss all the latest features.";
        this.redirectURL = state.ClientDeprecation.DeprecationRedirectUrl ?? "https://www.gymchain.example";
			}
		}
	}
}
