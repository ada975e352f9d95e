// Stand-in for Google ExoPlayer 2 for Android (Com.Google.Android.Exoplayer2 and its Source, Source.Hls,
// Trackselection, UI, Upstream and Util packages). No media here: a player keeps its source and whether it should
// play; nothing is decoded or shown.
using System;
using Android.Content;

namespace Com.Google.Android.Exoplayer2.Source
{
	public interface IMediaSource
	{
	}
}

namespace Com.Google.Android.Exoplayer2.Upstream
{
	public interface IDataSourceFactory
	{
	}

	public class DefaultHttpDataSourceFactory : Java.Lang.Object, IDataSourceFactory
	{
		public DefaultHttpDataSourceFactory (string userAgent)
		{
			UserAgent = userAgent;
		}

		public string UserAgent { get; }
	}
}

namespace Com.Google.Android.Exoplayer2.Source.Hls
{
	public sealed class HlsMediaSource : Java.Lang.Object, Com.Google.Android.Exoplayer2.Source.IMediaSource
	{
		HlsMediaSource (global::Android.Net.Uri uri)
		{
			Uri = uri;
		}

		public global::Android.Net.Uri Uri { get; }

		public sealed class Factory : Java.Lang.Object
		{
			public Factory (Com.Google.Android.Exoplayer2.Upstream.IDataSourceFactory dataSourceFactory)
			{
			}

			public HlsMediaSource CreateMediaSource (global::Android.Net.Uri uri)
			{
				return new HlsMediaSource (uri);
			}
		}
	}
}

namespace Com.Google.Android.Exoplayer2.Trackselection
{
	public class DefaultTrackSelector : Java.Lang.Object
	{
	}
}

namespace Com.Google.Android.Exoplayer2.Util
{
	public sealed class Util : Java.Lang.Object
	{
		public static string GetUserAgent (Context context, string applicationName)
		{
			// Leaves out the app version, Android release and library version that ExoPlayer's
			// Util.getUserAgent puts in.
			return applicationName + " (Linux;Android) ExoPlayerLib";
		}
	}
}

namespace Com.Google.Android.Exoplayer2
{
	public class SimpleExoPlayer : Java.Lang.Object
	{
		public Com.Google.Android.Exoplayer2.Source.IMediaSource MediaSource { get; private set; }
		public bool PlayWhenReady { get; set; }
		public bool IsReleased { get; private set; }

		public void Prepare (Com.Google.Android.Exoplayer2.Source.IMediaSource mediaSource)
		{
			// Only keeps the source; ExoPlayer's Prepare starts loading it and moves the player
			// out of its idle state.
			MediaSource = mediaSource;
		}

		public void Release ()
		{
			IsReleased = true;
			PlayWhenReady = false;
		}
	}

	public static class ExoPlayerFactory
	{
		public static SimpleExoPlayer NewSimpleInstance (Context context, Com.Google.Android.Exoplayer2.Trackselection.DefaultTrackSelector trackSelector)
		{
			return new SimpleExoPlayer ();
		}
	}
}

namespace Com.Google.Android.Exoplayer2.UI
{
	public class PlayerView : global::Android.Widget.FrameLayout
	{
		public PlayerView (Context context) : base (context)
		{
		}

		public SimpleExoPlayer Player { get; set; }
	}
}
