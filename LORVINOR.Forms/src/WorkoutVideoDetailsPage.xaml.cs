/*
 * Plays a workout video on a page bound to a details view model built from the chosen item,
 * streaming from the item's URL. Playback starts whenever the page appears, and also when the app
 * resumes while the page is shown. Analytics for the page carry the exercise tracking id.
 */
using System;
using System.Runtime.CompilerServices;
using LORVINOR.Core;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;
using static LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
	public partial class WorkoutVideoDetailsPage : ContentPageBase
    {
        public WorkoutVideoDetailsPage (WorkoutVideoItemViewModel video)
		{
            InitializeComponent ();
            BindingContext = new WorkoutVideoDetailsViewModel(this, video);

            videoPlayer.Source = new UriVideoSource()
            {
                Uri = video.VideoURL
            };
        }

        void AppResumed(object sender, EventArgs e) 
        {
            videoPlayer?.Play();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // 0.5625 is 9/16, so the player keeps a 16:9 shape within its margins; for example,
            // width 400 with 10 on each side gives 380 × 0.5625 = 213.75.
            videoPlayer.HeightRequest = (Width - videoPlayer.Margin.Left - videoPlayer.Margin.Right) * 0.5625;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Paired with the removal in OnDisappearing, so a resume only restarts playback while
            // this page is showing.
            App.Current.AppResumed += AppResumed;

            videoPlayer?.Play();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.Current.AppResumed -= AppResumed;
        }

        protected override AnalyticsProperties GetAnalyticsProperties()
        {
            var properties = base.GetAnalyticsProperties();

            // Adds a null id when the binding context is not a WorkoutVideoDetailsViewModel.
            properties.AddOrUpdate(PropertyKeys.ExerciseId, this.BindingContextTyped<WorkoutVideoDetailsViewModel>()?.TrackingId);

            return properties;
        }
    }
}
