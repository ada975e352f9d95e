/*
 * Video view that holds a stream URI and, through Play, asks whatever handles PlayRequested to
 * start playback.
 */
using System;
using Xamarin.Forms;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms
{
	public class LiveStreamingPlayer : View
	{
		public UriVideoSource SourceUrl
		{
			get => (UriVideoSource)base.GetValue(SourceUrlProperty);
			set => base.SetValue(SourceUrlProperty, value);
		}

		public static readonly BindableProperty SourceUrlProperty = BindableProperty.Create("SourceUrl", typeof(UriVideoSource), typeof(LiveStreamingPlayer), null, propertyChanged: null);

		public event EventHandler PlayRequested;

		public void Play()
		{
			// Does nothing when no handler is subscribed.
			PlayRequested?.Invoke(this, EventArgs.Empty);
		}
	}
}
