/*
 * Abstract base for a full-screen video page's view model: it picks the dismiss-button image and
 * leaves the video source, name, thumbnail URL and the completion and dismiss commands for
 * subclasses to implement.
 */
using System.Windows.Input;
using Xamarin.Forms;
using LORVINOR.Forms;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms
{
	public abstract class FullscreenVideoViewModel : ViewModelBase
	{
		public ImageSource DismissButtonImage => Device.RuntimePlatform switch
		{
			"Android" => ImageSource.FromResource("LORVINOR.Forms.Resources.Images.en.android-dismiss.png"),
			_ => ImageSource.FromResource("LORVINOR.Forms.Resources.Images.en.android-dismiss.png")
		};

		FullscreenVideoPlayer playerView;

		public FullscreenVideoViewModel(ContentPageBase page, VideoSource videoSource) : base(page)
		{
			// This assignment goes through the subclass's setter, which runs before the subclass
			// constructor body.
			VideoSource = videoSource;
		}


		public abstract VideoSource VideoSource { get; protected set; }
		public abstract ICommand VideoCompletedCommand { get; }
		public abstract ICommand DismissCommand { get; }

		public abstract string VideoName { get; protected set; }
		public abstract string ThumbnailURL { get; protected set; }
	}

}
