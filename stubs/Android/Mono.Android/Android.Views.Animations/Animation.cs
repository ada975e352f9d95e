// Stand-in for Android.Views.Animations.Animation and Transformation (Mono.Android.dll): a view animation. Here
// there are no frames: starting it on a view applies its last step at once and ends it.
using System;
using Android.Runtime;

namespace Android.Views.Animations
{
	[Register ("android/view/animation/Transformation", DoNotGenerateAcw = true)]
	public class Transformation : Java.Lang.Object
	{
	}

	[Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
	public abstract class Animation : Java.Lang.Object
	{
		public long Duration { get; set; }

		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		protected virtual void ApplyTransformation (float interpolatedTime, Transformation t)
		{
		}

		public virtual bool WillChangeBounds ()
		{
			return false;
		}

		// An animation here has already ended when StartAnimation returns, so there is nothing left to cancel.
		public void Cancel ()
		{
		}

		internal void RunToEnd ()
		{
			ApplyTransformation (1f, new Transformation ());
			AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
		}

		public class AnimationEndEventArgs : EventArgs
		{
			public AnimationEndEventArgs (Animation animation)
			{
				Animation = animation;
			}

			public Animation Animation { get; }
		}
	}
}
