/*
 * Builds a modal confirmation popup whose colors, icon, title and up to three buttons come from a
 * PopupOptionModel, and shows it as a global overlay with a fade-in. Both public constructors
 * chain to the private one, which applies the model before the public constructor sets the
 * message. Each enabled button or outside tap first hides the overlay and then runs the model's
 * matching command, if set. ShowAsync completes when the fade-in ends, not when the user chooses.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CustomControls
{
	
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ExtendedConfirmationPopup : ContentPageBase
	{
		public ExtendedConfirmationPopup (String message, PopupOptionModel popupOptionModel)
			: this (popupOptionModel)
		{
			// Runs after the chained constructor, so messageLabel already exists from
			// InitializeComponent.
			messageLabel.Text = message;
		}
		public ExtendedConfirmationPopup (Label customMessageLabel, PopupOptionModel popupOptionModel)
			: this (popupOptionModel)
		{
			// The built-in label is hidden and the caller's label is added in its place, so the
			// caller controls the message formatting.
			messageLabel.IsVisible = false;
			messageLabelContainer.Children.Add (customMessageLabel);
		}
		private ExtendedConfirmationPopup (PopupOptionModel popupOptionModel)
		{
			InitializeComponent ();
			titleLabel.Text = "";
			// A null model falls back to defaults, so the Init methods below can read its
			// properties without null checks.
			if (popupOptionModel == null) {
				popupOptionModel = new PopupOptionModel ();
			}

			// Colors left unset keep whatever the XAML defines.
			if(popupOptionModel.BackgroundColor.HasValue){
				mainFrame.BackgroundColor = popupOptionModel.BackgroundColor.Value;
			}
			if(popupOptionModel.IconBorderColor.HasValue){
				borderIconView.BackgroundColor = popupOptionModel.IconBorderColor.Value;
			}
			if(popupOptionModel.BackgroundIconColor.HasValue){
				iconBackgroundView.BackgroundColor = popupOptionModel.BackgroundIconColor.Value;
			}
			if (!String.IsNullOrEmpty (popupOptionModel.SvgResourcePath)) {
				svgIconView.Source = popupOptionModel.SvgResourcePath;
			}

			InitTitle (popupOptionModel);

			InitClickOutside (popupOptionModel);

			InitPrimaryButton (popupOptionModel);
			InitSecondPrimaryButton (popupOptionModel);
			InitSecondaryButton(popupOptionModel);
		}
		private void InitTitle(PopupOptionModel popupOptionModel){
			if (!String.IsNullOrEmpty (popupOptionModel.Title)) {
				titleLabel.Text = popupOptionModel.Title;
			} else {
				titleLabel.IsVisible = false;
			}
		}

		private void InitSecondPrimaryButton(PopupOptionModel popupOptionModel){
			if (!String.IsNullOrEmpty (popupOptionModel.PrimarySecondButtonText)) {
				primarySecondButtonLabel.Text = popupOptionModel.PrimarySecondButtonText;
				// This second primary button runs the same PrimaryCommand as the first; the model
				// has no separate command for it.
				primarySecondButton.Command = new Command(() => {
					Dismiss();
					if (popupOptionModel.PrimaryCommand != null) {
						popupOptionModel.PrimaryCommand.Execute(null);
					}
				});
			} else {
				primarySecondButton.IsVisible = false;
			}
		}

		private void InitPrimaryButton(PopupOptionModel popupOptionModel){
			if (!String.IsNullOrEmpty (popupOptionModel.PrimaryButtonText)) {
				primaryButtonLabel.Text = popupOptionModel.PrimaryButtonText;
				primaryButton.Command = new Command(() => {
					Dismiss();
					if (popupOptionModel.PrimaryCommand != null) {
						popupOptionModel.PrimaryCommand.Execute(null);
					}
				});
			} else {
				primaryButton.IsVisible = false;
			}
		}
		private void InitSecondaryButton(PopupOptionModel popupOptionModel){
			if (!String.IsNullOrEmpty (popupOptionModel.SecondaryButtonButtonText)) {
				secondaryButton.Text = popupOptionModel.SecondaryButtonButtonText;
				// The secondary button is wired through a tap gesture rather than a Command
				// property.
				secondaryButton.GestureRecognizers.Add(new TapGestureRecognizer()
				{
					Command = new Command(() => {
						Dismiss();
						if (popupOptionModel.SecondaryButtonCommand != null) {
							popupOptionModel.SecondaryButtonCommand.Execute(null);
						}
					}),
					NumberOfTapsRequired = 1
				});
			} else {
				secondaryButton.IsVisible = false;
			}
		}
		private void InitClickOutside(PopupOptionModel popupOptionModel){
			// When IgnoreClickOutside is true, no recognizers are added and taps around the popup
			// do nothing.
			if (!popupOptionModel.IgnoreClickOutside) {
				mainTransparentFrame.GestureRecognizers.Add(new TapGestureRecognizer()
				{
					Command = new Command(() => {
						Dismiss();
						if (popupOptionModel.ClickOutsideCommand != null) {
							popupOptionModel.ClickOutsideCommand.Execute(null);
						}
					}),
					NumberOfTapsRequired = 1
				});
				// Prevent touch down event on the popup
				mainFrame.GestureRecognizers.Add(new TapGestureRecognizer()
				{
					Command = new Command(() => { }),
				});
			}
		}


		/// <summary>
		/// Called before each command runs, so the command executes after the overlay is hidden.
		/// </summary>
		void Dismiss(){
			NativeUIService.HideGlobalOverlay ();
		}

		public async Task ShowAsync(){
			TaskCompletionSource<bool> showPopupTaskCompletionSource = new TaskCompletionSource<bool>();

			// Opacity stays at 0.05 until percent passes 0.5 (about 125 of the 250 ms), then jumps
			// to roughly 0.5 and rises to 1.
			this.Opacity = 0.05;
			NativeUIService.ShowGlobalOverlay(this);
			this.Animate("TutorialFadeIn", (percent) => {
				if(percent > 0.5){
					this.Opacity = (percent);
				}
			}, 16, 250, null, (d, b) => {
				showPopupTaskCompletionSource.SetResult(true);
			});

			// Resolves only from the animation's finished callback.
			await showPopupTaskCompletionSource.Task;
		}
	}
}
