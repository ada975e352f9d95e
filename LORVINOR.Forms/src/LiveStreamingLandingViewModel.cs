/*
 * Builds the landing screen for a live stream. At construction it reads a JSON settings string,
 * deserializes it into a LiveStreamingDTO and copies each field into a bindable property. The
 * go-to-stream command first checks for an internet connection. Only if one exists does it push a
 * player page, which is given the stored StreamingURL. The back command pops the current page.
 * Each property setter raises a change notification only when the text actually differs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Newtonsoft.Json;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class LiveStreamingLandingViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the bindable properties below; they are written only through the
        /// private setters, which InitializeData calls.
        /// </summary>
        private string thumbnailURL;
        private string description;
        private string streamTimeText;
        private string workoutText;
        private string durationText;
        private string levelText;
        private string streamingURL;

        /// <summary>
        /// Loading runs synchronously here, so every property already holds its settings value when
        /// the constructor returns.
        /// </summary>
        public LiveStreamingLandingViewModel(ContentPageBase pageBase) : base(pageBase, null)
        {
            InitializeData();
        }

        public ICommand GoToStreamCommand
        {
            get
            {
                // Built through LazyCommandInitializer with the property name passed; running it
                // calls GoToLiveStream.
                return LazyCommandInitializer(() => new ExtendedCommand(GoToLiveStream, this, "LiveStreamingLandingViewModel.GoToLiveStream", true, true, true, null), nameof(GoToStreamCommand));
            }
        }

        public ICommand BackCommand
        {
            get
            {
                return LazyCommandInitializer(() => new ExtendedCommand(BackAsync, this, "LiveStreamingLandingViewModel.BackCommand", true, true, true, null), nameof(BackCommand));
            }
        }

        public string ThumbnailURL
        {
            get
            {
                return thumbnailURL;
            }
            private set
            {
                // Ordinal comparison: an identical string, or null replacing null, returns early
                // and raises no PropertyChanged, while text differing only in letter case still
                // counts as a change.
                if (string.Equals(thumbnailURL, value, StringComparison.Ordinal))
                {
                    return;
                }

                thumbnailURL = value;
                OnPropertyChanged(nameof(ThumbnailURL));
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
            private set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                {
                    return;
                }

                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
        public string StreamTimeText
        {
            get
            {
                return streamTimeText;
            }
            private set
            {
                if (string.Equals(streamTimeText, value, StringComparison.Ordinal))
                {
                    return;
                }

                streamTimeText = value;
                OnPropertyChanged(nameof(StreamTimeText));
            }
        }
        public string WorkoutText
        {
            get
            {
                return workoutText;
            }
            private set
            {
                if (string.Equals(workoutText, value, StringComparison.Ordinal))
                {
                    return;
                }

                workoutText = value;
                OnPropertyChanged(nameof(WorkoutText));
            }
        }
        public string DurationText
        {
            get
            {
                return durationText;
            }
            private set
            {
                if (string.Equals(durationText, value, StringComparison.Ordinal))
                {
                    return;
                }

                durationText = value;
                OnPropertyChanged(nameof(DurationText));
            }
        }
        public string LevelText
        {
            get
            {
                return levelText;
            }
            private set
            {
                if (string.Equals(levelText, value, StringComparison.Ordinal))
                {
                    return;
                }

                levelText = value;
                OnPropertyChanged(nameof(LevelText));
            }
        }
        public string StreamingURL
        {
            get
            {
                return streamingURL;
            }
            private set
            {
                if (string.Equals(streamingURL, value, StringComparison.Ordinal))
                {
                    return;
                }

                streamingURL = value;
                OnPropertyChanged(nameof(StreamingURL));
            }
        }

        private void InitializeData()
        {
            var liveStreamingData = AppConfiguration.Current.Get(x => x.Settings.LiveStreamingData);
            // The type test fails for null, so a missing setting leaves every property null and
            // raises no notifications.
            if (liveStreamingData is string)
            {
                // Malformed JSON makes Newtonsoft throw, and the exception propagates out of the
                // constructor.
                var data = JsonConvert.DeserializeObject<LiveStreamingDTO>(liveStreamingData);

                // The JSON text null deserializes to a null object, which this check skips.
                if (data is object)
                {
                    ThumbnailURL = data.ThumbnailURL;
                    Description = data.Description;
                    StreamTimeText = data.StreamTimeText;
                    WorkoutText = data.WorkoutText;
                    DurationText = data.DurationText;
                    LevelText = data.LevelText;
                    // This value is what GoToLiveStream later hands to the player page.
                    StreamingURL = data.StreamingURL;
                }
            }
        }

        private async void GoToLiveStream()
        {
            // With no connection the page is not pushed; CheckInternetConnection has already
            // started the alert.
            if (CheckInternetConnection())
            {
                await PushPageAsync(new LiveStreamingPlayerPage(StreamingURL), true);
            }
        }

        private async Task BackAsync()
        {
            await PopPageAsync(true);
        }

        /// <summary>
        /// Only NetworkAccess.Internet counts as connected, so a local-only or constrained network
        /// returns false.
        /// </summary>
        public bool CheckInternetConnection()
        {
            bool isConnected = Connectivity.NetworkAccess == NetworkAccess.Internet;
            if (!isConnected)
            {
                // The alert task is discarded rather than awaited, so the method returns false
                // immediately while the dialog is still showing.
                _ = UserDialogs.Instance.AlertAsync(Strings.General_Error_NoInternet);
            }
            return isConnected;
        }
    }
}
