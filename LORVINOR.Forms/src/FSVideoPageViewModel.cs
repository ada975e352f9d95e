/*
 * Backs a fullscreen video page. It holds the video source, name and thumbnail with change
 * notifications, and exposes completed and dismiss commands that are built lazily through the base
 * class. Video completion, dismissal and a playback error raised by the player all end in
 * CloseSafePage. That method unsubscribes from the error event, stops the player and pops the
 * modal page when one is on the stack. After a playback error an alert is also shown.
 */
using System;
using System.Linq;
using System.Windows.Input;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class FSVideoPageViewModel : FullscreenVideoViewModel
    {
        readonly FullscreenVideoPlayer _player;
        LORVINOR.OSDepend.VideoSource videoSource;
        string videoName, thumbnailUrl;

        /// <summary>
        /// The PlaybackError subscription made here is removed in CloseSafePage, so once the page
        /// has been closed, later player errors no longer reach this view model.
        /// </summary>
        public FSVideoPageViewModel(FullscreenVideoPage page, LORVINOR.OSDepend.VideoSource videoSource, FullscreenVideoPlayer player) : base(page, videoSource)
        {
            this._player = player;
            this._player.PlaybackError += Player_PlaybackError;
        }

        public override LORVINOR.OSDepend.VideoSource VideoSource
        {
            get { return this.videoSource; }
            protected set
            {
                // Object.Equals copes with null on either side, so assigning the current source
                // again, or null when it is already null, raises no PropertyChanged.
                if (Object.Equals(this.videoSource, value))
                    return;
                this.videoSource = value;
                this.OnPropertyChanged();
            }
        }

        public override ICommand VideoCompletedCommand
        {
            get
                {
                    return LazyCommandInitializer(() =>
                    {
                        return new ExtendedCommand(VideoCompletedCommandHandler, this, "FullscreenVideoViewModel.VideoCompletedCommand");
                    });
                }
        }

        void VideoCompletedCommandHandler()
        {
            CloseSafePage();
        }

        public override ICommand DismissCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(DismissCommandHandler, this, "FullscreenVideoViewModel.DismissCommand");
                });
            }
        }

        public override string VideoName
        {
            get { return this.videoName; }
            protected set
            {
                // Ordinal comparison: only an identical character sequence, or null replacing
                // null, counts as unchanged and skips the notification.
                if (string.Equals(this.videoName, value, StringComparison.Ordinal))
                    return;
                this.videoName = value;
                this.OnPropertyChanged();
            }
        }

        public override string ThumbnailURL
        {
            get { return this.thumbnailUrl; }
            protected set
            {
                if (string.Equals(this.thumbnailUrl, value, StringComparison.Ordinal))
                    return;
                this.thumbnailUrl = value;
                this.OnPropertyChanged();
            }
        }

        void DismissCommandHandler()
        {
            CloseSafePage();
        }

        /// <summary>
        /// The page is closed first and the alert is requested afterwards, so the message appears
        /// once the fullscreen player has been torn down.
        /// </summary>
        void Player_PlaybackError(object sender, EventArgs e)
        {
            CloseSafePage();
            Page.DisplayAlert("Something went wrong", "There was an issue playing the selected video. Give it another try or comeback later", "OK");
        }

        /// <summary>
        /// Detaching the handler before stopping the player means no further error from this player
        /// can re-enter CloseSafePage.
        /// </summary>
        void CloseSafePage()
        {
            this._player.PlaybackError -= Player_PlaybackError;
            this._player.Stop();
            // The ModalStack check keeps a second close, such as completion arriving after a
            // dismiss, from popping when no modal page remains; the pop is not awaited, so this
            // method returns before the page is gone.
            if (Page.Navigation.ModalStack.Any())
                Page.Navigation.PopModalAsync().DoNotAwait();
        }
    }
}
