/*
 * Backs a page telling the user a feature is blocked: it holds the title, explanation and image
 * the page binds to, and offers two commands that hand control to the state machine with a join
 * flow. The shorter constructor takes its texts from the resource strings and forwards to the full
 * one.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class BlockedFeatureViewModel : ViewModelBase
	{
		public BlockedFeatureViewModel(ContentPageBase page, ImageSource source) : this(page, source, Strings.WellThisIsAwkward, Strings.FeatureIsForMembersOnly)
		{
		}

		private string titleText = string.Empty;
		private string explanationText = string.Empty;
		/// <summary>
		/// Both constructors replace this default image, because each one assigns the passed source
		/// to ImageSource, even when that source is null.
		/// </summary>
		private ImageSource imageSource = ImageResourceExtension.GetImageNamed("blocked-feature-tag.png");

		public BlockedFeatureViewModel(ContentPageBase page, ImageSource source, string titleText, string explanationText) : base(page)
		{
			// Assigning through the properties rather than the fields sends the initial values
			// through SetProperty.
			TitleText = titleText;
			ExplanationText = explanationText;
			ImageSource = source;
		}

		public string TitleText
		{
			get { return titleText; }
			set { SetProperty(ref titleText, value); }
		}

		public string ExplanationText
		{
			get { return explanationText; }
			set { SetProperty(ref explanationText, value); }
		}

		public ImageSource ImageSource
		{
			get { return imageSource; }
			set { SetProperty(ref imageSource, value); }
		}

		public ICommand JoinNowCommand => LazyCommandInitializer(() => new ExtendedCommand(JoinNowHandler, this, "BlockedFeatureViewModel.JoinNow", true, true, true, null));
		public ICommand LinkMembershipCommand => LazyCommandInitializer(() => new ExtendedCommand(LinkMembershipHandler, this, "BlockedFeatureViewModel.LinkMembership", true, true, true, null));

		/// <summary>
		/// Starts the join flow at its splash page. The two handlers differ only in the startup
		/// page they pass to JoinState.
		/// </summary>
		public async Task JoinNowHandler()
		{
			await StateMachine.Run(new JoinState(JoinState.StartupPage.Splash));
		}

		/// <summary>
		/// Starts the same join flow at its club code page instead.
		/// </summary>
		public async Task LinkMembershipHandler()
		{
			await StateMachine.Run(new JoinState(JoinState.StartupPage.ClubCode));
		}
	}
}
