/*
 * Wraps the stream URL in a UriVideoSource exposed as VideoSource for binding, and offers a
 * command that dismisses the page.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.Forms
{

    public class LiveStreamingPlayerViewModel : ViewModelBase
    {
        public LORVINOR.OSDepend.UriVideoSource VideoSource
            {
            get => videoSource;
            set
            {
                // Assigning the same or an equal source returns without raising PropertyChanged.
                if (Equals(videoSource, value))
                {
                    return;
                }

                videoSource = value;
                OnPropertyChanged(nameof(VideoSource));
            }
        }
        LORVINOR.OSDepend.UriVideoSource videoSource;
        public LiveStreamingPlayerViewModel(ContentPageBase pageBase, string streamingURL) : base(pageBase, null)
        {
            VideoSource = new OSDepend.UriVideoSource
            {
                Uri = streamingURL
            };
        }

        /// <summary>
        /// Each read builds a new Command, which calls DismissPage with true.
        /// </summary>
        public Command DismissCommand => new Command(() =>
        {
            DismissPage(true);
        });
    }
}
