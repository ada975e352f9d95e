// Stand-in for Android.Animation.ValueAnimator (Mono.Android.dll): runs a value from its start to its end over a
// duration. Here there are no frames: Start jumps to the end value, reports it once and ends.
using System;
using Android.Runtime;

namespace Android.Animation
{
	[Register ("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
	public class ValueAnimator : Java.Lang.Object
	{
		float [] values;
		bool cancelled;

		public long Duration { get; private set; }
		public Java.Lang.Object AnimatedValue { get; private set; }

		public event EventHandler<AnimatorUpdateEventArgs> Update;
		public event EventHandler AnimationEnd;

		public static ValueAnimator OfFloat (params float [] values)
		{
			return new ValueAnimator { values = values };
		}

		public ValueAnimator SetDuration (long duration)
		{
			Duration = duration;
			return this;
		}

		public void Start ()
		{
			cancelled = false;
			if (values != null && values.Length > 0) {
				AnimatedValue = new Java.Lang.Float (values [values.Length - 1]);
				Update?.Invoke (this, new AnimatorUpdateEventArgs (this));
			}
			if (!cancelled)
				AnimationEnd?.Invoke (this, EventArgs.Empty);
		}

		public void Cancel ()
		{
			cancelled = true;
		}

		public class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs (ValueAnimator animation)
			{
				Animation = animation;
			}

			public ValueAnimator Animation { get; }
		}
	}
}
